using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LormeVel
{
    /// <summary>
    /// The DPI modes that ApplicationConfiguration asks for. .NET Framework has no such enum.
    /// </summary>
    public enum HighDpiMode
    {
        SystemAware,
    }

    /// <summary>
    /// Members of newer .NET that the files call and that .NET Framework 4.8 lacks. The calling
    /// lines stay as they are; each member here keeps what its caller relies on.
    /// </summary>
    internal static class NetFrameworkCompat
    {
        /// <summary>
        /// TextBox on .NET Framework draws no placeholder, so the text is only kept for reading
        /// back.
        /// </summary>
        private static readonly ConditionalWeakTable<TextBox, string> PlaceholderTexts = new();

        extension(Application)
        {
            /// <summary>
            /// .NET Framework takes its DPI awareness from the manifest, so nothing is changed
            /// here and false tells that the mode was not applied.
            /// </summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode) => false;
        }

        extension(Convert)
        {
            /// <summary>
            /// Uppercase hex, two characters per byte: {0x0A, 0xFF} gives "0AFF".
            /// </summary>
            public static string ToHexString(byte[] inArray) => BitConverter.ToString(inArray).Replace("-", string.Empty);
        }

        extension(File)
        {
            public static async Task WriteAllTextAsync(string path, string? contents, Encoding encoding)
            {
                using StreamWriter writer = new StreamWriter(path, false, encoding);
                await writer.WriteAsync(contents);
            }
        }

        extension(StringSplitOptions)
        {
            /// <summary>
            /// The value newer .NET gives this flag. Only the Split below understands it.
            /// </summary>
            public static StringSplitOptions TrimEntries => (StringSplitOptions)2;
        }

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                get => PlaceholderTexts.TryGetValue(textBox, out string? text) ? text : string.Empty;
                set
                {
                    PlaceholderTexts.Remove(textBox);
                    PlaceholderTexts.Add(textBox, value ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Trimming happens before empty entries are removed, so " / " with both flags gives no
        /// entries.
        /// </summary>
        public static string[] Split(this string text, char separator, StringSplitOptions options)
        {
            IEnumerable<string> parts = text.Split(separator);
            if ((options & StringSplitOptions.TrimEntries) != 0)
            {
                parts = parts.Select(part => part.Trim());
            }

            if ((options & StringSplitOptions.RemoveEmptyEntries) != 0)
            {
                parts = parts.Where(part => part.Length > 0);
            }

            return parts.ToArray();
        }

        public static string Replace(this string text, string oldValue, string? newValue, StringComparison comparisonType)
        {
            if (string.IsNullOrEmpty(oldValue))
            {
                throw new ArgumentException("The value to replace cannot be empty.", nameof(oldValue));
            }

            StringBuilder builder = new StringBuilder(text.Length);
            int start = 0;
            int index;
            while ((index = text.IndexOf(oldValue, start, comparisonType)) >= 0)
            {
                builder.Append(text, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }

            return builder.Append(text, start, text.Length - start).ToString();
        }

        public static bool Contains(this string text, char value, StringComparison comparisonType)
        {
            return text.IndexOf(value.ToString(), comparisonType) >= 0;
        }

        /// <summary>
        /// .NET Framework's connect takes no token, so the token ends the wait instead: the caller
        /// gets an OperationCanceledException and its using block closes the socket.
        /// </summary>
        public static Task ConnectAsync(this TcpClient client, string host, int port, CancellationToken cancellationToken)
        {
            return WithCancellation(client.ConnectAsync(host, port), cancellationToken);
        }

        public static Task WriteAsync(this Stream stream, byte[] buffer, CancellationToken cancellationToken)
        {
            return stream.WriteAsync(buffer, 0, buffer.Length, cancellationToken);
        }

        /// <summary>
        /// A socket read on .NET Framework does not stop for its token, so the token ends the wait
        /// as in ConnectAsync.
        /// </summary>
        public static Task<int> ReadAsync(this Stream stream, Memory<byte> buffer, CancellationToken cancellationToken)
        {
            if (!MemoryMarshal.TryGetArray(buffer, out ArraySegment<byte> segment))
            {
                throw new NotSupportedException("Only array-backed buffers can be read into.");
            }

            return WithCancellation(stream.ReadAsync(segment.Array!, segment.Offset, segment.Count, cancellationToken), cancellationToken);
        }

        private static async Task WithCancellation(Task task, CancellationToken cancellationToken)
        {
            TaskCompletionSource<bool> cancelled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => cancelled.TrySetCanceled(cancellationToken)))
            {
                await await Task.WhenAny(task, cancelled.Task);
            }
        }

        private static async Task<T> WithCancellation<T>(Task<T> task, CancellationToken cancellationToken)
        {
            TaskCompletionSource<T> cancelled = new TaskCompletionSource<T>();
            using (cancellationToken.Register(() => cancelled.TrySetCanceled(cancellationToken)))
            {
                return await await Task.WhenAny(task, cancelled.Task);
            }
        }
    }
}
