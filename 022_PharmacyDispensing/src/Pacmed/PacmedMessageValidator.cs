/*
 * Checks Pacmed messages against two XSD schemas embedded in the assembly. The static constructor
 * loads the schemas once into a shared XmlSchemaSet, which is attached to each document being
 * validated. Text input is parsed first. Parse failures and schema errors both surface as
 * PacmedValidationDiagnosticException with the InvalidPacmedMessage resource text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Pharmacy.Dispensing.Pacmed.Exceptions;
using Pharmacy.Dispensing.Resources;

namespace Pharmacy.Dispensing.Pacmed
{
    public class PacmedMessageValidator : IPacmedMessageValidator
    {
        /// <summary>
        /// Shared by all instances and filled once by the static constructor before first use.
        /// </summary>
        internal static XmlSchemaSet PacMedSchemaSet;

        static PacmedMessageValidator()
        {
            PacMedSchemaSet = new XmlSchemaSet();

            // The resource name must match the embedded file exactly; a missing resource gives a
            // null stream, and creating the reader then makes the type's initialization fail.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"Pharmacy.Dispensing.Pacmed.Drugs.XSD"))
            {
                var reader = XmlReader.Create(stream);
                // Each schema is registered under a target namespace, which has to match the
                // namespace the XSD itself declares.
                PacMedSchemaSet.Add("http://tempuri.org/Drugs.xsd", reader);
                reader.Close();
            }

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"Pharmacy.Dispensing.Pacmed.Batch.XSD"))
            {
                var reader = XmlReader.Create(stream);
                PacMedSchemaSet.Add("http://tempuri.org/Batch.xsd", reader);
                reader.Close();
            }
        }

        public void Validate(string message)
        {
            var xmlDocument = new XmlDocument();

            try
            {
                xmlDocument.LoadXml(message);
            }
            catch (XmlException exception)
            {
                // Malformed XML is wrapped so callers get the same exception type as for schema
                // errors, with the parser exception kept as the inner one.
                throw new PacmedValidationDiagnosticException(Dispenser.InvalidPacmedMessage, exception);
            }

            Validate(xmlDocument);
        }

        public void Validate(XmlDocument xmlDocument)
        {
            var validationErrors = new List<string>();

            xmlDocument.Schemas.Add(PacMedSchemaSet);

            // Because a handler is passed, schema problems are reported to it instead of being
            // thrown, so all errors are gathered in one pass; warnings are ignored.
            xmlDocument.Validate((sender, validationEventArgs) =>
            {
                if (validationEventArgs.Severity == XmlSeverityType.Error)
                {
                    validationErrors.Add(validationEventArgs.Message);
                }
            });

            if (validationErrors.Any())
            {
                // All error messages are joined one per line to form the inner exception's
                // message.
                var errorMessage = string.Join(Environment.NewLine, validationErrors);
                throw new PacmedValidationDiagnosticException(Dispenser.InvalidPacmedMessage, new Exception(errorMessage));
            }
        }
    }
}
