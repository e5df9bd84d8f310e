/*
 * Builds the XML payload for a feedback submission from the client's fields. A feedback root holds
 * the product, version, an optional machine id, the message, an optional sender email and base64
 * samples for the log, an attachment file and a screenshot. Optional parts are added only when
 * present, so element order is fixed while some elements may be absent.
 */
using System;
using System.Xml.Linq;
using System.IO;
using Vallavan.Net;

namespace Vallavan.Basis.Application {
    using String = System.String;

    [Serializable]
    public partial class FeedbackClient {
        internal String productName;
        internal String productVersion;
        internal String description;
        internal Byte[] log;
        internal String attachmentFilePath;
        internal Byte[] imageAttachmentData;
        internal String fromEmail;
        internal XDocument Payload() {
            var feedbackClient = this;
            var declaration = new XDeclaration("1.0", "UTF-8", "yes");
            var doc = new XDocument(declaration);
            var feedback = feedbackClient.elem("feedback");
            doc.Add(feedback);
            feedback.Add(feedbackClient.atom("product", feedbackClient.productName));
            feedback.Add(feedbackClient.atom("version", feedbackClient.productVersion));
            var machineID = Network.GetMachineID();
            // The machine-id element is left out when no id is available.
            if (machineID != null) {
                feedback.Add(feedbackClient.atom("machine-id", machineID));
            }

            feedback.Add(feedbackClient.atom("message", feedbackClient.description));
            // A blank address is skipped, and a non-blank one without an @ is also dropped without
            // any message.
            if (string.IsNullOrWhiteSpace(feedbackClient.fromEmail)) {
            } else if (feedbackClient.fromEmail.Contains("@")) {
                feedback.Add(feedbackClient.atom("senderEmail", feedbackClient.fromEmail));
            }

            XElement sample;
            // log must be non-null because its Length is read. An empty array produces no log
            // element.
            if (feedbackClient.log.Length != 0) {
                sample = feedbackClient.atom("log", feedbackClient.base64(feedbackClient.log));
                feedback.Add(sample);
            }

            // File.Exists is false for a null, empty or missing path, so nothing is read then. The
            // sample records only the file name, not its directory.
            if (File.Exists(feedbackClient.attachmentFilePath)) {
                var data = File.ReadAllBytes(feedbackClient.attachmentFilePath);
                sample = feedbackClient.atom("sample", feedbackClient.base64(data));
                sample.SetAttributeValue(feedbackClient.xname("filename"), Path.GetFileName(feedbackClient.attachmentFilePath));
                feedback.Add(sample);
            }

            // The image sample is labelled screenshot.png whatever its actual contents.
            if (feedbackClient.imageAttachmentData != null) {
                sample = feedbackClient.atom("sample", feedbackClient.base64(feedbackClient.imageAttachmentData));
                sample.SetAttributeValue(feedbackClient.xname("filename"), "screenshot.png");
                feedback.Add(sample);
            }

            return doc;
        }
    }
}
