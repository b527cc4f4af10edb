/*
 * Runs an interactive OAuth exchange to get a Twitter access token pair. After the form is shown,
 * one timer tick creates the TweetSharp service, fetches a request token and loads the
 * authorization page into the embedded browser. The user copies the code shown there into the
 * Token box and clicks OK. ButtonOK_Click trades that code and the stored request token for an
 * access token, optionally posts a timestamped test tweet, and closes with OK so the caller can
 * read Token and TokenSecret. The service and requestToken fields carry state from the tick to the
 * click, so the tick has to run first.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TweetSharp;


namespace ClassLibraryCloudProcessors
{
  public partial class TwitterRequestKey : Form
  {

    /// <summary>
    /// String for Twitter Consumer Key
    /// </summary>
    private string ConsumerKey;

    /// <summary>
    /// String for Twitter Consumer Secret
    /// </summary>
    private string ConsumerSecret;


    public TwitterRequestKey()
    {
      InitializeComponent();
    }


    // The request token received from Twitter
    private OAuthRequestToken requestToken;

    // The Twitter Service
    private TwitterService service;

    public TwitterRequestKey(string ConsumerKey, string ConsumerSecret)
    {
      InitializeComponent();

      this.ConsumerKey = ConsumerKey;
      this.ConsumerSecret = ConsumerSecret;
    }

    private void FrmRequestKey_Shown(object sender, EventArgs e)
    {
      // The network calls run on the first tick of the timer (500 ms interval), not in this
      // handler.
      TimerStart.Enabled = true;
    }

    private void TimerStart_Tick(object sender, EventArgs e)
    {
      // Disabled at once so the tick body runs only once.
      TimerStart.Enabled = false;
      // Pass your credentials to the service
      service = new TwitterService(ConsumerKey, ConsumerSecret);

      // Step 1 - Retrieve an OAuth Request Token
      requestToken = service.GetRequestToken();

      // Step 2: Redirect the user
      Uri uri = service.GetAuthorizationUri(requestToken);
      webBrowser1.Navigate(uri);
    }

    /// <summary>
    /// Stays null until ButtonOK_Click gets an access token.
    /// </summary>
    private string _Token = null;
    public string Token
    {
      get
      {
        return _Token;
      }
    }

    private string _TokenSecret = null;
    public string TokenSecret
    {
      get
      {
        return _TokenSecret;
      }
    }

    private void ButtonOK_Click(object sender, EventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(maskedTextBox1.Text))
      {
        try
        {
          // The typed code is passed as the verifier together with the request token fetched in
          // the timer tick.
          OAuthAccessToken AccessToken = service.GetAccessToken(requestToken, maskedTextBox1.Text);
          _Token = AccessToken.Token;
          _TokenSecret = AccessToken.TokenSecret;

          StringBuilder StrBuf = new StringBuilder();
          StrBuf.AppendLine("Following is to send a testing message to Twitter");
          StrBuf.AppendLine("[OK] to send message");
          StrBuf.AppendLine("[Cancel] to skip");
          // The test tweet is optional; Cancel only skips it, and the dialog still closes with OK.
          if (MessageBox.Show(StrBuf.ToString(), "Test Twitter", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK )
          {
            service.AuthenticateWith( AccessToken.Token, AccessToken.TokenSecret );
            string Msg = "Test Message - "+DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss" );
            service.SendTweet( new SendTweetOptions { Status = Msg } );
          }
          // Closes the modal dialog with OK, which makes TwitterProcessor.RequestKey build a key
          // pair from Token and TokenSecret.
          DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        catch (Exception ex)
        {
          // DialogResult stays unset, so the dialog stays open; if only the test tweet failed,
          // Token and TokenSecret are already filled.
          MessageBox.Show( ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
      }
      else
      {
        // An empty or blank box only shows this hint and leaves the dialog open.
        StringBuilder StrBuf = new StringBuilder();
        StrBuf.AppendLine( "Token Box is empty" );
        StrBuf.AppendLine( "Copy the Token in the browser to the Token box below" );
        StrBuf.AppendLine( "Then, click [OK]" );

        MessageBox.Show( StrBuf.ToString(), "Token Required", MessageBoxButtons.OK, MessageBoxIcon.Information );
      }
    }
  }
}
