// Stand-in for Microsoft.Office.Interop.Outlook, the COM interop of the PC's mail program, with the
// members the front end's send-logs job calls (Application.CreateItem, a MailItem's Subject, To,
// Body, Attachments.Add and Display). There is no Outlook here: Display saves the draft as a mail
// file (RFC 822, the attachments listed as X-Attachment headers) into $OUTLOOK_DRAFTS, by default
// the Drafts folder under the temporary folder, where the user would find the draft.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3
    }

    public enum OlAttachmentType
    {
        olByValue = 1,
        olByReference = 4,
        olEmbeddeditem = 5,
        olOLE = 6
    }

    public interface Application
    {
        object CreateItem(OlItemType ItemType);
    }

    public class ApplicationClass : Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            if (ItemType != OlItemType.olMailItem)
                throw new NotSupportedException("Only mail items can be made: " + ItemType);
            return new MailItemClass();
        }
    }

    public interface Attachments
    {
        int Count { get; }
        Attachment Add(object Source, object Type, object Position, object DisplayName);
    }

    public class Attachment
    {
        public string PathName { get; internal set; }
        public string DisplayName { get; internal set; }
        public OlAttachmentType Type { get; internal set; }
    }

    public interface MailItem
    {
        string Subject { get; set; }
        string To { get; set; }
        string Body { get; set; }
        Attachments Attachments { get; }
        void Display(object Modal);
    }

    public class MailItemClass : MailItem, Attachments
    {
        private readonly List<Attachment> attachments = new List<Attachment>();

        public string Subject { get; set; }
        public string To { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get { return this; } }
        public int Count { get { return attachments.Count; } }

        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            string path = (string)Source;
            if (!File.Exists(path))
                throw new FileNotFoundException("Cannot add the attachment", path);
            var attachment = new Attachment
            {
                PathName = path,
                DisplayName = DisplayName as string ?? Path.GetFileName(path),
                Type = Type is OlAttachmentType ? (OlAttachmentType)Type : OlAttachmentType.olByValue
            };
            attachments.Insert(Math.Max(0, Math.Min(attachments.Count, Convert.ToInt32(Position ?? 1) - 1)), attachment);
            return attachment;
        }

        /// <summary>Shows the draft: here, saves it into the drafts folder.</summary>
        public void Display(object Modal)
        {
            string folder = Environment.GetEnvironmentVariable("OUTLOOK_DRAFTS");
            if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "Drafts");
            Directory.CreateDirectory(folder);

            var mail = new StringBuilder();
            mail.Append("To: ").Append(To).Append("\r\n");
            mail.Append("Subject: ").Append(Subject).Append("\r\n");
            foreach (Attachment a in attachments)
                mail.Append("X-Attachment: ").Append(a.PathName).Append("\r\n");
            mail.Append("\r\n").Append(Body).Append("\r\n");
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".eml"), mail.ToString());
        }
    }
}
