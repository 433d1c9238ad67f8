/*
 * Declares the data shapes the program exchanges as JSON. One is a Config tree of general
 * settings, companies and ships plus optional email, Telegram, WhatsApp and database sections. The
 * others are the archive search request, result page, grid row and full packet detail. Every
 * property names its JSON key explicitly, so a C# rename leaves the JSON alone, while changing a
 * key stops existing files and messages from filling that property. On reading, keys absent from
 * the JSON keep the property's initializer value: empty lists, empty strings, 0, false, or null
 * for nullable members. Of the enums, only DatabaseProviderType carries its own string converter.
 */
using System.Text.Json.Serialization;

namespace LormeVel
{
    /// <summary>
    /// The attribute makes this enum travel as its member name, so database.provider holds the text
    /// POSTGRESQL; renaming the member changes that text, and older files no longer match it.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter<DatabaseProviderType>))]
    public enum DatabaseProviderType
    {
        POSTGRESQL,
    }

    /// <summary>
    /// EmailProviderType and AlarmChannel have no converter attribute, so unless the serializer
    /// options add one, System.Text.Json writes them as numbers taken from member order: SMTP is 0
    /// and MAILGUN 1. Inserting a member ahead of others would shift the number of every later one.
    /// </summary>
    public enum EmailProviderType
    {
        SMTP,
        MAILGUN,
    }

    /// <summary>
    /// In numeric form EMAIL is 0, TELEGRAM 1 and WHATSAPP 2.
    /// </summary>
    public enum AlarmChannel
    {
        EMAIL,
        TELEGRAM,
        WHATSAPP,
    }

    /// <summary>
    /// The gateway configuration. The same JSON names serve the saved .cfg/.json files and the wire.
    /// </summary>
    public sealed class Config
    {
        [JsonPropertyName("general")]
        public GeneralConfig General { get; set; } = new GeneralConfig();

        /// <summary>
        /// The initializer leaves an empty list when the JSON has no "empresas" key, so callers can
        /// enumerate without a null check; the other initialized lists in these classes behave the
        /// same way.
        /// </summary>
        [JsonPropertyName("empresas")]
        public List<EmpresaConfig> Empresas { get; set; } = new List<EmpresaConfig>();

        [JsonPropertyName("ships")]
        public List<ShipConfig> Ships { get; set; } = new List<ShipConfig>();

        /// <summary>
        /// The four sections from here down have no initializer, so a file that leaves one out
        /// deserializes to null, and Email, Telegram, WhatsApp and Database must each be tested for
        /// null before use.
        /// </summary>
        [JsonPropertyName("email")]
        public EmailSettings? Email { get; set; }

        [JsonPropertyName("telegram")]
        public TelegramSettings? Telegram { get; set; }

        [JsonPropertyName("whatsApp")]
        public WhatsAppSettings? WhatsApp { get; set; }

        [JsonPropertyName("database")]
        public DatabaseSettings? Database { get; set; }

        [JsonPropertyName("configToken")]
        public string? ConfigToken { get; set; }
    }

    /// <summary>
    /// Format1 to Format5 are the legacy single-body formats that NormalizeFormats migrates into Formats.
    /// </summary>
    public sealed class GeneralConfig
    {
        /// <summary>
        /// No range is checked in these classes: a missing number reads as 0, and a negative or
        /// out-of-range port is stored as given.
        /// </summary>
        [JsonPropertyName("tcpSocket")]
        public int TcpSocket { get; set; }

        [JsonPropertyName("verboseLogs")]
        public bool VerboseLogs { get; set; }

        [JsonPropertyName("currentMRN")]
        public int CurrentMRN { get; set; }

        /// <summary>
        /// The keys differ in case, "watchDogUrl" against "watchdogPort" and
        /// "watchdogPeriodSeconds"; each must stay as written, since that exact spelling is what
        /// gets written and read.
        /// </summary>
        [JsonPropertyName("watchDogUrl")]
        public string? WatchDogUrl { get; set; }

        [JsonPropertyName("watchdogPort")]
        public int WatchdogPort { get; set; }

        [JsonPropertyName("watchdogPeriodSeconds")]
        public int WatchdogPeriodSeconds { get; set; }

        [JsonPropertyName("destinatarioAlarmasGenerales")]
        public List<AlarmRecipient> DestinatarioAlarmasGenerales { get; set; } = new List<AlarmRecipient>();

        [JsonPropertyName("destinatarioAlarmasPaquetesErrados")]
        public List<AlarmRecipient> DestinatarioAlarmasPaquetesErrados { get; set; } = new List<AlarmRecipient>();

        /// <summary>
        /// Unlike the other lists, this one is nullable with no initializer, so a file without
        /// "formats" leaves null here, which is distinct from a present but empty array.
        /// </summary>
        [JsonPropertyName("formats")]
        public List<MessageFormat>? Formats { get; set; }

        [JsonPropertyName("format1")]
        public string? Format1 { get; set; }

        [JsonPropertyName("format2")]
        public string? Format2 { get; set; }

        [JsonPropertyName("format3")]
        public string? Format3 { get; set; }

        [JsonPropertyName("format4")]
        public string? Format4 { get; set; }

        [JsonPropertyName("format5")]
        public string? Format5 { get; set; }
    }

    /// <summary>
    /// One named message template. Its strings start as "", so omitted keys leave "" rather than
    /// null, and SendAttachment stays false unless the JSON sets it.
    /// </summary>
    public sealed class MessageFormat
    {
        [JsonPropertyName("id")]
        public string Id { get; set; } = "";

        [JsonPropertyName("name")]
        public string Name { get; set; } = "";

        [JsonPropertyName("emailSubject")]
        public string EmailSubject { get; set; } = "";

        [JsonPropertyName("body")]
        public string Body { get; set; } = "";

        [JsonPropertyName("sendAttachment")]
        public bool SendAttachment { get; set; }

        [JsonPropertyName("attachmentFilename")]
        public string AttachmentFilename { get; set; } = "";

        [JsonPropertyName("attachmentBody")]
        public string AttachmentBody { get; set; } = "";
    }

    public sealed class EmpresaConfig
    {
        [JsonPropertyName("nombre")]
        public string Nombre { get; set; } = "";

        [JsonPropertyName("destinatariosAlarmas")]
        public List<AlarmRecipient> DestinatariosAlarmas { get; set; } = new List<AlarmRecipient>();
    }

    /// <summary>
    /// Remitentes holds the sender IMEIs of the ship, 15 characters each once normalized.
    /// </summary>
    public sealed class ShipConfig
    {
        [JsonPropertyName("nombre")]
        public string Nombre { get; set; } = "";

        [JsonPropertyName("empresa")]
        public string Empresa { get; set; } = "";

        [JsonPropertyName("dnid")]
        public string Dnid { get; set; } = "";

        /// <summary>
        /// Nullable, so an absent member number stays null instead of becoming 0, unlike
        /// TiempoAlarma below.
        /// </summary>
        [JsonPropertyName("memberNumber")]
        public int? MemberNumber { get; set; }

        [JsonPropertyName("remitentes")]
        public List<string> Remitentes { get; set; } = new List<string>();

        [JsonPropertyName("paresDestinatarios")]
        public List<ParesDestinatariosEntry> ParesDestinatarios { get; set; } = new List<ParesDestinatariosEntry>();

        /// <summary>
        /// An absent key gives 0 here and false for AlarmaHabilitada.
        /// </summary>
        [JsonPropertyName("tiempoAlarma")]
        public int TiempoAlarma { get; set; }

        [JsonPropertyName("alarmaHabilitada")]
        public bool AlarmaHabilitada { get; set; }

        [JsonPropertyName("destinatariosAlarmas")]
        public List<AlarmRecipient> DestinatariosAlarmas { get; set; } = new List<AlarmRecipient>();
    }

    /// <summary>
    /// Pairs one email address with a formato value for a ship's paresDestinatarios list; both
    /// default to "" when omitted.
    /// </summary>
    public sealed class ParesDestinatariosEntry
    {
        [JsonPropertyName("email")]
        public string Email { get; set; } = "";

        [JsonPropertyName("formato")]
        public string Formato { get; set; } = "";
    }

    public sealed class AlarmRecipient
    {
        /// <summary>
        /// Defaults to true, so a recipient read from JSON without an "enabled" key is active; only
        /// an explicit false turns it off.
        /// </summary>
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Without a "channel" key this keeps the enum default 0, which is EMAIL.
        /// </summary>
        [JsonPropertyName("channel")]
        public AlarmChannel Channel { get; set; }

        [JsonPropertyName("address")]
        public string Address { get; set; } = "";

        [JsonPropertyName("formato")]
        public string Formato { get; set; } = "";
    }

    public sealed class EmailSettings
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        [JsonPropertyName("provider")]
        public EmailProviderType Provider { get; set; }

        /// <summary>
        /// Email, Telegram and WhatsApp each carry their own retry count and delay; a missing key
        /// gives 0 for both.
        /// </summary>
        [JsonPropertyName("maxRetries")]
        public int MaxRetries { get; set; }

        [JsonPropertyName("retryDelaySeconds")]
        public int RetryDelaySeconds { get; set; }

        /// <summary>
        /// Smtp and Mailgun are separate nullable blocks that can both be present; nothing in this
        /// class ties either of them to the Provider value.
        /// </summary>
        [JsonPropertyName("smtp")]
        public SmtpEmailSettings? Smtp { get; set; }

        [JsonPropertyName("mailgun")]
        public MailgunEmailSettings? Mailgun { get; set; }
    }

    public sealed class SmtpEmailSettings
    {
        [JsonPropertyName("host")]
        public string Host { get; set; } = "";

        [JsonPropertyName("port")]
        public int Port { get; set; }

        [JsonPropertyName("username")]
        public string Username { get; set; } = "";

        [JsonPropertyName("password")]
        public string Password { get; set; } = "";

        [JsonPropertyName("enableSsl")]
        public bool EnableSsl { get; set; }

        [JsonPropertyName("from")]
        public string From { get; set; } = "";
    }

    public sealed class MailgunEmailSettings
    {
        [JsonPropertyName("apiKey")]
        public string ApiKey { get; set; } = "";

        [JsonPropertyName("domain")]
        public string Domain { get; set; } = "";

        [JsonPropertyName("from")]
        public string From { get; set; } = "";
    }

    public sealed class TelegramSettings
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        [JsonPropertyName("botToken")]
        public string BotToken { get; set; } = "";

        [JsonPropertyName("apiBaseUrl")]
        public string ApiBaseUrl { get; set; } = "";

        [JsonPropertyName("maxRetries")]
        public int MaxRetries { get; set; }

        [JsonPropertyName("retryDelaySeconds")]
        public int RetryDelaySeconds { get; set; }
    }

    public sealed class WhatsAppSettings
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        [JsonPropertyName("accessToken")]
        public string AccessToken { get; set; } = "";

        [JsonPropertyName("phoneNumberId")]
        public string PhoneNumberId { get; set; } = "";

        [JsonPropertyName("apiVersion")]
        public string ApiVersion { get; set; } = "";

        [JsonPropertyName("apiBaseUrl")]
        public string ApiBaseUrl { get; set; } = "";

        [JsonPropertyName("defaultLanguageCode")]
        public string DefaultLanguageCode { get; set; } = "";

        [JsonPropertyName("maxRetries")]
        public int MaxRetries { get; set; }

        [JsonPropertyName("retryDelaySeconds")]
        public int RetryDelaySeconds { get; set; }

        /// <summary>
        /// Nullable: a WhatsApp section without "templates" leaves this null, while a present block
        /// gives "" for each template it omits.
        /// </summary>
        [JsonPropertyName("templates")]
        public WhatsAppTemplateSettings? Templates { get; set; }
    }

    public sealed class WhatsAppTemplateSettings
    {
        [JsonPropertyName("generalAlarm")]
        public string GeneralAlarm { get; set; } = "";

        [JsonPropertyName("packetError")]
        public string PacketError { get; set; } = "";

        [JsonPropertyName("noReportAlarm")]
        public string NoReportAlarm { get; set; } = "";

        [JsonPropertyName("noReportRecovery")]
        public string NoReportRecovery { get; set; } = "";
    }

    public sealed class DatabaseSettings
    {
        [JsonPropertyName("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// POSTGRESQL is the only member and has the value 0, so a database section without
        /// "provider" still reads as POSTGRESQL.
        /// </summary>
        [JsonPropertyName("provider")]
        public DatabaseProviderType Provider { get; set; }

        [JsonPropertyName("tableName")]
        public string TableName { get; set; } = "";

        [JsonPropertyName("connectionString")]
        public string ConnectionString { get; set; } = "";
    }

    /// <summary>
    /// Blank ShipName and SenderImei and a null AssignedMrn leave that filter out. PageNumber is 1-based.
    /// </summary>
    public sealed class ArchivePacketSearchRequest
    {
        /// <summary>
        /// System.Text.Json reads an ISO 8601 string ending in Z as a DateTime of kind Utc, and one
        /// without an offset as Unspecified; nothing in this class enforces the Utc in these names.
        /// </summary>
        [JsonPropertyName("startUtc")]
        public DateTime StartUtc { get; set; }

        [JsonPropertyName("endUtc")]
        public DateTime EndUtc { get; set; }

        [JsonPropertyName("shipName")]
        public string ShipName { get; set; } = "";

        [JsonPropertyName("senderImei")]
        public string SenderImei { get; set; } = "";

        [JsonPropertyName("assignedMrn")]
        public long? AssignedMrn { get; set; }

        [JsonPropertyName("pageNumber")]
        public int PageNumber { get; set; }

        /// <summary>
        /// PageSize has no initializer, so a request built without setting it sends 0.
        /// </summary>
        [JsonPropertyName("pageSize")]
        public int PageSize { get; set; }
    }

    public sealed class ArchivePacketSearchPage
    {
        [JsonPropertyName("items")]
        public List<ArchivePacketSearchItem> Items { get; set; } = new List<ArchivePacketSearchItem>();

        [JsonPropertyName("totalCount")]
        public int TotalCount { get; set; }

        [JsonPropertyName("pageNumber")]
        public int PageNumber { get; set; }

        [JsonPropertyName("totalPages")]
        public int TotalPages { get; set; }
    }

    /// <summary>
    /// The search grid binds these properties by name (DataPropertyName).
    /// </summary>
    public sealed class ArchivePacketSearchItem
    {
        /// <summary>
        /// The grid finds its columns by these C# property names, not by the JSON keys, so renaming
        /// a property breaks its column even though the JSON stays the same.
        /// </summary>
        [JsonPropertyName("id")]
        public long Id { get; set; }

        [JsonPropertyName("receivedUtc")]
        public DateTime ReceivedUtc { get; set; }

        [JsonPropertyName("shipName")]
        public string ShipName { get; set; } = "";

        [JsonPropertyName("senderImei")]
        public string SenderImei { get; set; } = "";

        [JsonPropertyName("assignedMrn")]
        public long? AssignedMrn { get; set; }

        /// <summary>
        /// The nullable payload values let a row carry no time, position, speed or heading; null
        /// comes from a JSON null or a missing key.
        /// </summary>
        [JsonPropertyName("payloadTimestampUtc")]
        public DateTime? PayloadTimestampUtc { get; set; }

        [JsonPropertyName("latitude")]
        public double? Latitude { get; set; }

        [JsonPropertyName("longitude")]
        public double? Longitude { get; set; }

        [JsonPropertyName("payloadSpeedKnots")]
        public double? PayloadSpeedKnots { get; set; }

        [JsonPropertyName("payloadHeading")]
        public int? PayloadHeading { get; set; }
    }

    /// <summary>
    /// One archived packet: the DirectIP message as received, its MO header, location and payload
    /// information elements, and what the gateway decoded from the payload. Byte arrays travel
    /// as base64, as System.Text.Json writes them.
    /// </summary>
    public sealed class ArchivePacketDetails
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }

        [JsonPropertyName("shipName")]
        public string ShipName { get; set; } = "";

        [JsonPropertyName("assignedMrn")]
        public long? AssignedMrn { get; set; }

        [JsonPropertyName("storedUtc")]
        public DateTime StoredUtc { get; set; }

        [JsonPropertyName("receivedUtc")]
        public DateTime ReceivedUtc { get; set; }

        [JsonPropertyName("remoteEndpoint")]
        public string? RemoteEndpoint { get; set; }

        [JsonPropertyName("senderImei")]
        public string? SenderImei { get; set; }

        [JsonPropertyName("protocolRevision")]
        public int ProtocolRevision { get; set; }

        [JsonPropertyName("messageLength")]
        public int MessageLength { get; set; }

        /// <summary>
        /// A null array travels as JSON null and an empty one as an empty base64 string, so the two
        /// stay distinguishable.
        /// </summary>
        [JsonPropertyName("rawTcpMessage")]
        public byte[]? RawTcpMessage { get; set; }

        [JsonPropertyName("cdrReference")]
        public long? CdrReference { get; set; }

        [JsonPropertyName("sessionStatus")]
        public int? SessionStatus { get; set; }

        [JsonPropertyName("momsn")]
        public int? Momsn { get; set; }

        [JsonPropertyName("mtmsn")]
        public int? Mtmsn { get; set; }

        [JsonPropertyName("timeOfSessionUtc")]
        public DateTime? TimeOfSessionUtc { get; set; }

        [JsonPropertyName("headerRaw")]
        public byte[]? HeaderRaw { get; set; }

        [JsonPropertyName("payloadIeId")]
        public int? PayloadIeId { get; set; }

        [JsonPropertyName("payloadLength")]
        public int? PayloadLength { get; set; }

        [JsonPropertyName("rawPayload")]
        public byte[]? RawPayload { get; set; }

        [JsonPropertyName("locationLatitude")]
        public double? LocationLatitude { get; set; }

        [JsonPropertyName("locationLongitude")]
        public double? LocationLongitude { get; set; }

        [JsonPropertyName("locationCepRadiusKm")]
        public double? LocationCepRadiusKm { get; set; }

        [JsonPropertyName("locationRaw")]
        public byte[]? LocationRaw { get; set; }

        [JsonPropertyName("payloadSender")]
        public string? PayloadSender { get; set; }

        [JsonPropertyName("clientIdentificationReference")]
        public string? ClientIdentificationReference { get; set; }

        [JsonPropertyName("payloadHeader")]
        public string? PayloadHeader { get; set; }

        /// <summary>
        /// These bool? flags have three states; null means the JSON held null or had no key, which
        /// is not the same as false.
        /// </summary>
        [JsonPropertyName("payloadHeaderValid")]
        public bool? PayloadHeaderValid { get; set; }

        [JsonPropertyName("payloadTimestampUtc")]
        public DateTime? PayloadTimestampUtc { get; set; }

        [JsonPropertyName("payloadTimestampValid")]
        public bool? PayloadTimestampValid { get; set; }

        [JsonPropertyName("payloadLatitude")]
        public double? PayloadLatitude { get; set; }

        [JsonPropertyName("payloadLongitude")]
        public double? PayloadLongitude { get; set; }

        [JsonPropertyName("payloadSpeedKnots")]
        public double? PayloadSpeedKnots { get; set; }

        [JsonPropertyName("payloadHeading")]
        public int? PayloadHeading { get; set; }

        [JsonPropertyName("payloadFishing")]
        public bool? PayloadFishing { get; set; }

        [JsonPropertyName("payloadAckFlag")]
        public bool? PayloadAckFlag { get; set; }

        /// <summary>
        /// These three hold JSON text inside a string, so they are written as escaped strings
        /// rather than nested objects, and a reader has to parse them a second time.
        /// </summary>
        [JsonPropertyName("decodedMessageJson")]
        public string? DecodedMessageJson { get; set; }

        [JsonPropertyName("informationElementsJson")]
        public string? InformationElementsJson { get; set; }

        [JsonPropertyName("unknownInformationElementsJson")]
        public string? UnknownInformationElementsJson { get; set; }
    }
}
