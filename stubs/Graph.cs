// Stand-in for the Graph client library and its mail server (see README.md); sign-in takes any token.
using MimeKit;

namespace Rebex.Net
{
    public enum GraphFolderId
    {
        Inbox
    }

    public enum GraphMessageFields
    {
        None,
        Envelope
    }

    public record GraphPageView(int Offset, int Size);

    public record GraphMessageInfo(DateTime ReceivedDate, string From, string Subject);

    public class GraphClient : IDisposable
    {
        string _mailbox;
        bool _loggedIn;

        public void Connect()
        {
            string mailbox = Environment.GetEnvironmentVariable("GRAPH_MAILBOX");
            // Unlike the library, which connects to the Graph service, this uses a local folder
            // named by GRAPH_MAILBOX.
            _mailbox = Directory.Exists(mailbox) ? mailbox : throw new IOException("No mailbox folder: " + mailbox);
        }

        public void Login(string accessToken)
        {
            if (_mailbox == null)
            {
                throw new InvalidOperationException("Not connected.");
            }
            _loggedIn = true;
        }

        public IEnumerable<GraphMessageInfo> GetMessageList(GraphFolderId folder, GraphMessageFields fields, GraphPageView pageView)
        {
            if (!_loggedIn)
            {
                throw new InvalidOperationException("Not logged in.");
            }
            // Messages are read from local .eml files, newest first, instead of from the service.
            return Directory.GetFiles(Path.Combine(_mailbox, folder.ToString()), "*.eml")
                .Select(path => MimeMessage.Load(path))
                .OrderByDescending(message => message.Date)
                .Skip(pageView.Offset)
                .Take(pageView.Size)
                .Select(message => fields == GraphMessageFields.None ? new GraphMessageInfo(default, null, null) : new GraphMessageInfo(message.Date.UtcDateTime, message.From.Mailboxes.FirstOrDefault()?.Address, message.Subject));
        }

        public void Dispose()
        {
            _mailbox = null;
            _loggedIn = false;
        }
    }
}
