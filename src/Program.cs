using System;

using Rebex.Net;

namespace Rebex.Samples
{
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // In order to log in, you first need to have a authorization string.
            // Please read the Authorization chapter in the help documentation.
            // Fill the correct authorization string in the accessToken variable:
            string accessToken = "TODO"; // For example, the token from https://developer.microsoft.com/graph/graph-explorer .

            // Create a new GraphClient instance.
            using (GraphClient client = new GraphClient())
            {
				// Connect to the Graph server.
                Console.WriteLine("Connecting...");
                // Connect must come before Login; the token is only sent over an open connection.
                client.Connect();

                // Authenticate.
                Console.WriteLine("Authenticating...");
                client.Login(accessToken);

                Console.WriteLine("Listing folder contents...");
                // Page view starting at offset 0 with size 20 takes only the first 20 messages;
                // GraphMessageFields.Envelope requests the date, sender and subject read below.
                foreach (GraphMessageInfo message in client.GetMessageList(GraphFolderId.Inbox, GraphMessageFields.Envelope, new GraphPageView(0, 20)))
                {
                    Console.WriteLine("{0:yyyy-MM-dd} {1}: {2}", message.ReceivedDate, message.From, message.Subject);
                }

				// client will be automatically disconnected on disposal
            }

            // Always returns zero; failures surface as exceptions instead.
            return 0;
        }
    }
}
