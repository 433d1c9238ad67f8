using System.Text.Json.Serialization;

namespace LormeVel
{
    /// <summary>
    /// Serialized by member name, so renaming a member changes the JSON.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter<DatabaseProviderType>))]
    public enum DatabaseProviderType
    {
        POSTGRESQL,
    }

    public enum EmailProviderType
    {
        SMTP,
        MAILGUN,
    }

    public enum AlarmChannel
    {
        EMAIL,
        TELEGRAM,
        WHATSAPP,
    }
}
