// Stand-in for the TweetSharp library (TwitterService, OAuthRequestToken, OAuthAccessToken,
// SendTweetOptions, TwitterStatus), only the members ClassLibraryCloudProcessors calls. The
// Twitter service cannot be reached here: every request fails the way TweetSharp reports a
// failed request, by returning null instead of a token or a status. Nothing is sent anywhere.
using System;

namespace TweetSharp
{
  public class OAuthRequestToken
  {
    public string Token { get; set; }
    public string TokenSecret { get; set; }
  }

  public class OAuthAccessToken
  {
    public string Token { get; set; }
    public string TokenSecret { get; set; }
  }

  public class SendTweetOptions
  {
    public string Status { get; set; }
  }

  public class TwitterStatus
  {
  }

  public class TwitterService
  {
    private readonly string ConsumerKey;
    private readonly string ConsumerSecret;
    private string Token;
    private string TokenSecret;

    public TwitterService(string consumerKey, string consumerSecret)
    {
      ConsumerKey = consumerKey;
      ConsumerSecret = consumerSecret;
    }

    public void AuthenticateWith(string token, string tokenSecret)
    {
      Token = token;
      TokenSecret = tokenSecret;
    }

    // The service is unreachable: no request token comes back.
    public OAuthRequestToken GetRequestToken()
    {
      return null;
    }

    // Without a request token there is no page to authorize it on: a blank page.
    public Uri GetAuthorizationUri(OAuthRequestToken oauth)
    {
      return new Uri("about:blank");
    }

    // The service is unreachable: no access token comes back.
    public OAuthAccessToken GetAccessToken(OAuthRequestToken requestToken, string verifier)
    {
      return null;
    }

    // The service is unreachable: no status comes back.
    public TwitterStatus SendTweet(SendTweetOptions options)
    {
      return null;
    }
  }
}
