/*
 * Tests mail sending against a local in-process SMTP server, and a failure report when no server
 * answers on the port.
 */
using System.Net;
using System.Net.Sockets;
using MailSender.Model;
using netDumbster.smtp;
using Xunit;

public class MailSenderTests
{
    private static MailModel Account(int port, string mailTo) => new MailModel
    {
        MailServer = "localhost",
        Port = port,
        MailFrom = "a@x.com",
        MailPassword = "pw",
        MailSubject = "Hello",
        MailTo = mailTo
    };

    [Fact]
    public void SendToEmail_delivers_one_html_mail_to_every_address()
    {
        using var server = SimpleSmtpServer.Start();
        // The semicolon-separated MailTo list, with its trailing separator, must become exactly
        // two recipients in one mail. The body comes back from the call.
        var body = "<b>hi</b>".SendToEmail_(Account(server.Configuration.Port, "b@x.com; c@x.com;"), out bool isSuccess, out string failure);
        Assert.True(isSuccess, failure);
        Assert.Equal("<b>hi</b>", body);

        var mail = Assert.Single(server.ReceivedEmail);
        Assert.Equal(new[] { "b@x.com", "c@x.com" }, mail.ToAddresses.Select(a => a.Address));
        Assert.Equal("Hello", mail.Subject);
        // The body goes out as HTML.
        Assert.Contains("text/html", mail.Data);
        Assert.Contains("<b>hi</b>", mail.MessageParts[0].BodyData);

        "plain".SendToEmail_("localhost", server.Configuration.Port, false, "a@x.com", "pw", "d@x.com", "Second", out isSuccess);
        Assert.True(isSuccess);
        Assert.Equal("d@x.com", server.ReceivedEmail.Single(m => m.Subject == "Second").ToAddresses.Single().Address);
    }

    [Fact]
    public void SendToEmail_reports_a_failure_when_no_server_listens()
    {
        // Binding to port 0 picks a free port, and stopping the listener at once leaves nothing
        // listening there, so the send must fail.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        "body".SendToEmail_(Account(port, "b@x.com"), out bool isSuccess, out string failure);
        Assert.False(isSuccess);
        Assert.NotEmpty(failure);
    }
}
