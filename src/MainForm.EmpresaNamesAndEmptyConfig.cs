/*
 * Builds the company (empresa) list for the configuration, picks unused company names, and
 * produces a default configuration. Company names are trimmed, then compared without regard to
 * case, so entries differing only by spacing or capitals count as one company. NormalizeEmpresas
 * rebuilds the list from configured companies plus any extra referenced names.
 * CreateUniqueEmpresaName checks candidates against the names already in _config.Empresas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVel
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns a new list in which the first entry for each name wins and blank or null names
        /// are dropped. Each kept company's recipients are rebuilt as new AlarmRecipient objects,
        /// with null Address or Formato turned into empty strings.
        /// </summary>
        private static List<EmpresaConfig> NormalizeEmpresas(
            IEnumerable<EmpresaConfig>? empresas,
            IEnumerable<string>? referencedEmpresaNames = null)
        {
            var normalized = new List<EmpresaConfig>();
            var knownNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var empresa in empresas ?? Array.Empty<EmpresaConfig>())
            {
                var nombre = NormalizeEmpresaName(empresa?.Nombre);
                // Add returns false for a name already seen, so " Acme" after "acme" is skipped.
                if (string.IsNullOrWhiteSpace(nombre) || !knownNames.Add(nombre))
                {
                    continue;
                }

                normalized.Add(new EmpresaConfig
                {
                    Nombre = nombre,
                    DestinatariosAlarmas = empresa?.DestinatariosAlarmas?
                        .Select(recipient => new AlarmRecipient
                        {
                            Channel = recipient.Channel,
                            Address = recipient.Address ?? string.Empty,
                            Formato = recipient.Formato ?? string.Empty,
                            Enabled = recipient.Enabled
                        })
                        .ToList() ?? new List<AlarmRecipient>()
                });
            }

            // Referenced names are handled after configured companies, so an existing company
            // keeps its recipients. An unseen name is added with only Nombre set.
            foreach (var referencedName in referencedEmpresaNames ?? Array.Empty<string>())
            {
                var nombre = NormalizeEmpresaName(referencedName);
                if (string.IsNullOrWhiteSpace(nombre) || !knownNames.Add(nombre))
                {
                    continue;
                }

                normalized.Add(new EmpresaConfig
                {
                    Nombre = nombre
                });
            }

            return normalized;
        }

        private static string NormalizeEmpresaName(string? empresaName)
        {
            // A null name becomes empty, so callers test it with IsNullOrWhiteSpace.
            return empresaName?.Trim() ?? string.Empty;
        }

        private string CreateUniqueEmpresaName(string baseName)
        {
            var normalizedBaseName = NormalizeEmpresaName(baseName);
            // A blank or null base falls back to "NuevaEmpresa".
            if (string.IsNullOrWhiteSpace(normalizedBaseName))
            {
                normalizedBaseName = "NuevaEmpresa";
            }

            // Existing names are matched without regard to case but are not trimmed here.
            var knownNames = _config.Empresas
                .Select(empresa => empresa.Nombre)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            if (!knownNames.Contains(normalizedBaseName))
            {
                return normalizedBaseName;
            }

            // Numbering starts at 2. With "Acme" and "Acme 2" taken, the first loop gets "Acme 2"
            // rejected, then returns "Acme 3".
            var suffix = 2;
            while (true)
            {
                var candidate = $"{normalizedBaseName} {suffix}";
                if (knownNames.Add(candidate))
                {
                    return candidate;
                }

                suffix++;
            }
        }
        /// <summary>
        /// Lists are created empty rather than left null. Email starts disabled. One message format
        /// is created, with a freshly generated id.
        /// </summary>
        private static Config CreateEmptyConfig()
        {
            return new Config
            {
                General = new GeneralConfig
                {
                    TcpSocket = 5400,
                    VerboseLogs = true,
                    CurrentMRN = 9000001,
                    WatchDogUrl = null,
                    WatchdogPort = 5500,
                    WatchdogPeriodSeconds = 30,
                    DestinatarioAlarmasGenerales = new List<AlarmRecipient>(),
                    DestinatarioAlarmasPaquetesErrados = new List<AlarmRecipient>(),
                    Formats = new List<MessageFormat>
                    {
                        new MessageFormat
                        {
                            Id = CreateFormatId(),
                            Name = "Formato 1"
                        }
                    }
                },
                Empresas = new List<EmpresaConfig>(),
                Ships = new List<ShipConfig>(),
                Email = new EmailSettings
                {
                    Enabled = false,
                    Provider = EmailProviderType.SMTP,
                    MaxRetries = 3,
                    RetryDelaySeconds = 60,
                    Smtp = new SmtpEmailSettings
                    {
                        Port = 587,
                        EnableSsl = true
                    },
                    Mailgun = new MailgunEmailSettings()
                },
                Telegram = new TelegramSettings(),
                WhatsApp = new WhatsAppSettings(),
                Database = new DatabaseSettings()
            };
        }
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
