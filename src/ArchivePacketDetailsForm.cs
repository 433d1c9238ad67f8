/*
 * Shows one archived packet as read-only text. The constructor passes the details object to
 * BuildDetailsText, which writes one "Name: value" line per field through Append. Byte-array
 * fields are first turned into hexadecimal by ToHex. The finished text fills the multiline box,
 * and the caret is reset so the view opens on the first field.
 */
using System.Text;

namespace LormeVel
{
    public partial class ArchivePacketDetailsForm : Form
    {
        /// <summary>
        /// details must not be null, because BuildDetailsText reads its members without a check.
        /// </summary>
        public ArchivePacketDetailsForm(ArchivePacketDetails details)
        {
            // Laid out for Segoe UI 9, as MainForm.
            Font = new Font("Segoe UI", 9F);
            // The font is set before InitializeComponent, so the designer's font-based autoscaling
            // (base 7x15) measures against Segoe UI 9 and not the default font.
            InitializeComponent();
            txtDetails.Text = BuildDetailsText(details);
            // Setting Text can leave the content selected, so the caret goes to offset 0 with
            // nothing selected and the box opens at its top.
            txtDetails.SelectionStart = 0;
            txtDetails.SelectionLength = 0;
        }

        private static string BuildDetailsText(ArchivePacketDetails details)
        {
            StringBuilder builder = new StringBuilder();

            // Labels come from nameof, so renaming a property in ArchivePacketDetails renames its
            // line here. The four byte-array fields use literal labels ending in Hex instead.
            Append(builder, nameof(details.Id), details.Id);
            Append(builder, nameof(details.ShipName), details.ShipName);
            Append(builder, nameof(details.AssignedMrn), details.AssignedMrn);
            Append(builder, nameof(details.StoredUtc), details.StoredUtc);
            Append(builder, nameof(details.ReceivedUtc), details.ReceivedUtc);
            Append(builder, nameof(details.RemoteEndpoint), details.RemoteEndpoint);
            Append(builder, nameof(details.SenderImei), details.SenderImei);
            Append(builder, nameof(details.ProtocolRevision), details.ProtocolRevision);
            Append(builder, nameof(details.MessageLength), details.MessageLength);
            // ToHex writes uppercase pairs with no separators. For example, bytes 0x0A 0xFF become
            // 0AFF.
            Append(builder, "RawTcpMessageHex", ToHex(details.RawTcpMessage));
            Append(builder, nameof(details.CdrReference), details.CdrReference);
            Append(builder, nameof(details.SessionStatus), details.SessionStatus);
            Append(builder, nameof(details.Momsn), details.Momsn);
            Append(builder, nameof(details.Mtmsn), details.Mtmsn);
            Append(builder, nameof(details.TimeOfSessionUtc), details.TimeOfSessionUtc);
            Append(builder, "HeaderRawHex", ToHex(details.HeaderRaw));
            Append(builder, nameof(details.PayloadIeId), details.PayloadIeId);
            Append(builder, nameof(details.PayloadLength), details.PayloadLength);
            Append(builder, "RawPayloadHex", ToHex(details.RawPayload));
            Append(builder, nameof(details.LocationLatitude), details.LocationLatitude);
            Append(builder, nameof(details.LocationLongitude), details.LocationLongitude);
            Append(builder, nameof(details.LocationCepRadiusKm), details.LocationCepRadiusKm);
            Append(builder, "LocationRawHex", ToHex(details.LocationRaw));
            Append(builder, nameof(details.PayloadSender), details.PayloadSender);
            Append(builder, nameof(details.ClientIdentificationReference), details.ClientIdentificationReference);
            Append(builder, nameof(details.PayloadHeader), details.PayloadHeader);
            Append(builder, nameof(details.PayloadHeaderValid), details.PayloadHeaderValid);
            Append(builder, nameof(details.PayloadTimestampUtc), details.PayloadTimestampUtc);
            Append(builder, nameof(details.PayloadTimestampValid), details.PayloadTimestampValid);
            Append(builder, nameof(details.PayloadLatitude), details.PayloadLatitude);
            Append(builder, nameof(details.PayloadLongitude), details.PayloadLongitude);
            Append(builder, nameof(details.PayloadSpeedKnots), details.PayloadSpeedKnots);
            Append(builder, nameof(details.PayloadHeading), details.PayloadHeading);
            Append(builder, nameof(details.PayloadFishing), details.PayloadFishing);
            Append(builder, nameof(details.PayloadAckFlag), details.PayloadAckFlag);
            // JSON text is appended as received, so indented JSON spans several lines of the box,
            // which has word wrap off and both scrollbars.
            Append(builder, nameof(details.DecodedMessageJson), details.DecodedMessageJson);
            Append(builder, nameof(details.InformationElementsJson), details.InformationElementsJson);
            Append(builder, nameof(details.UnknownInformationElementsJson), details.UnknownInformationElementsJson);

            return builder.ToString();
        }

        private static void Append(StringBuilder builder, string fieldName, object? value)
        {
            builder.Append(fieldName);
            builder.Append(": ");
            // A null value still writes its "Name: " line with nothing after the colon, so every
            // field keeps its place. ToString formats dates and numbers in the current culture.
            builder.AppendLine(value?.ToString() ?? string.Empty);
        }

        private static string ToHex(byte[]? value)
        {
            // Null and empty arrays give the same empty value, so the output cannot tell them
            // apart.
            if (value == null || value.Length == 0)
            {
                return string.Empty;
            }

            return Convert.ToHexString(value);
        }
    }
}
