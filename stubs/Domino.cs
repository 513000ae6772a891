// Stand-in for the Domino interop of a Lotus Notes client, which these machines lack. It holds
// only the members that clsLotusNotesEmail uses, and a sent memo is kept in NotesDocument.SentMemos
// instead of being routed by Notes.
using System.Collections.Generic;
using System.Text;

namespace Domino
{
    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT = 1454
    }

    public interface NotesSession
    {
        void Initialize(string sPassword);
        NotesDbDirectory GetDbDirectory(string sServerName);
    }

    #region Notes Session Class
    /// <summary>
    /// Description	: Stand-in for the session of the signed-in Notes user
    /// </summary>
    public class NotesSessionClass : NotesSession
    {
        public void Initialize(string sPassword)
        {
        }

        public NotesDbDirectory GetDbDirectory(string sServerName)
        {
            return new NotesDbDirectory();
        }
    }
    #endregion

    public class NotesDbDirectory
    {
        public NotesDatabase OpenMailDatabase()
        {
            return new NotesDatabase();
        }
    }

    public class NotesDatabase
    {
        public NotesDocument CreateDocument()
        {
            return new NotesDocument();
        }
    }

    public class NotesItem
    {
        public object Value;
    }

    public class NotesRichTextItem : NotesItem
    {
        public StringBuilder Text = new StringBuilder();
        public List<string> EmbeddedFiles = new List<string>();

        public void AppendText(string sText)
        {
            Text.Append(sText);
        }

        public void EmbedObject(EMBED_TYPE eType, string sClass, string sSource, string sName)
        {
            EmbeddedFiles.Add(sSource);
        }
    }

    #region Notes Document Class
    /// <summary>
    /// Description	: Stand-in for a Notes document, which keeps its items by name
    /// </summary>
    public class NotesDocument
    {
        /// <summary>
        /// Description	: Every memo handed to Send
        /// </summary>
        public static List<NotesDocument> SentMemos = new List<NotesDocument>();

        public Dictionary<string, NotesItem> Items = new Dictionary<string, NotesItem>();
        public object Recipients;

        public NotesItem ReplaceItemValue(string sName, object oValue)
        {
            Items[sName] = new NotesItem { Value = oValue };
            return Items[sName];
        }

        public NotesRichTextItem CreateRichTextItem(string sName)
        {
            NotesRichTextItem objItem = new NotesRichTextItem();
            Items[sName] = objItem;
            return objItem;
        }

        public void Send(bool bAttachForm, ref object oRecipients)
        {
            Recipients = oRecipients;
            SentMemos.Add(this);
        }
    }
    #endregion
}
