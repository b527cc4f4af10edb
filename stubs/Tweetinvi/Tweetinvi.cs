// Stand-in for the Tweetinvi library (Auth.CreateCredentials, User.GetAuthenticatedUser,
// IAuthenticatedUser.PublishTweet), only the members ClassLibraryTwitter calls. The Twitter
// service cannot be reached here: authentication fails the way Tweetinvi reports a failed
// request, by returning null instead of the user. Nothing is sent anywhere.
using Tweetinvi.Models;

namespace Tweetinvi.Models
{
  public interface ITwitterCredentials
  {
    string ConsumerKey { get; }
    string ConsumerSecret { get; }
    string AccessToken { get; }
    string AccessTokenSecret { get; }
  }

  public class TwitterCredentials : ITwitterCredentials
  {
    public string ConsumerKey { get; private set; }
    public string ConsumerSecret { get; private set; }
    public string AccessToken { get; private set; }
    public string AccessTokenSecret { get; private set; }

    public TwitterCredentials(string consumerKey, string consumerSecret, string accessToken, string accessTokenSecret)
    {
      ConsumerKey = consumerKey;
      ConsumerSecret = consumerSecret;
      AccessToken = accessToken;
      AccessTokenSecret = accessTokenSecret;
    }
  }

  public interface ITweet
  {
  }

  public interface IAuthenticatedUser
  {
    ITweet PublishTweet(string text);
  }
}

namespace Tweetinvi
{
  public static class Auth
  {
    public static ITwitterCredentials CreateCredentials(string consumerKey, string consumerSecret, string userAccessToken, string userAccessSecret)
    {
      return new TwitterCredentials(consumerKey, consumerSecret, userAccessToken, userAccessSecret);
    }
  }

  public static class User
  {
    // The service is unreachable: the credentials cannot be verified, so no user comes back.
    public static IAuthenticatedUser GetAuthenticatedUser(ITwitterCredentials credentials = null)
    {
      return null;
    }
  }
}
