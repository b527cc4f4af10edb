/*
 * Wraps Twitter credentials and posting. RequestKey shows the TwitterRequestKey dialog to obtain
 * an access token pair, and SendTweet authenticates a TweetSharp service with such a pair and
 * posts one status. Errors come back through the static ErrMessage, not through exceptions.
 */
using System;
using TweetSharp;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Holder for an access token and its secret; both are set only in the constructor.
  /// </summary>
  public class TwitterKeyPair
  {
    private string _Token;
    public string Token
    {
      get
      {
        return this._Token;
      }

    }

    private string _TokenSecret;
    public string TokenSecret
    {
      get
      {
        return this._TokenSecret;
      }

    }


    public TwitterKeyPair( string Token, string TokenSecret )
    {
      this._Token = Token;
      this._TokenSecret = TokenSecret;
    }
  }


  public class TwitterProcessor
  {
    /// <summary>
    /// Request the Twitter Key Pair
    /// </summary>
    public static TwitterKeyPair RequestKey( string ConsumerKey, string ConsumerSecret )
    {
      TwitterRequestKey FrmRequestKey = new TwitterRequestKey( ConsumerKey, ConsumerSecret );
      // Only an OK result yields a pair; Cancel or closing the form returns null, so callers must
      // check for null.
      if ( FrmRequestKey.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        return new TwitterKeyPair( FrmRequestKey.Token, FrmRequestKey.TokenSecret );
      } else
      {
        return null;
      }
    }


    /// <summary>
    /// Shared by all callers and cleared at the start of each SendTweet, so it only describes the
    /// latest call.
    /// </summary>
    public static string ErrMessage = string.Empty;


    public static bool SendTweet( string ConsumerKey, string ConsumerSecret, string Token, string TokenSecret, string Msg )
    {
      ErrMessage = string.Empty;
      bool Result = false;
      try
      {
        var service = new TwitterService(ConsumerKey, ConsumerSecret);
        service.AuthenticateWith( Token, TokenSecret );
        var Status = service.SendTweet(new SendTweetOptions { Status = Msg });
        // A null status counts as failure with a fixed message, while an exception puts its own
        // message in ErrMessage.
        if ( Status != null )
        {
          Result = true;
        } else
        {
          ErrMessage = "The tweet was not sent.";
        }
      } catch (Exception e)
      {
        ErrMessage = e.Message;
      }
      return Result;
    }
  }
}
