/*
 * Gets Twitter access tokens through a dialog and posts tweets with Tweetinvi. RequestKey shows
 * TwitterRequestKey modally and wraps its Token and TokenSecret in a read-only TwitterKeyPair.
 * SendTweet authenticates with all four keys, publishes the message and returns success, reporting
 * failures through the static ErrMessage it clears on entry.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCloudProcessors;

namespace ClassLibraryTwitter
{
    public class TwitterKeyPair
    {
        public String Token { get; private set; }

        public String TokenSecret { get; private set; }

        public TwitterKeyPair(String Token, String TokenSecret)
        {
            this.Token = Token;
            this.TokenSecret = TokenSecret;
        }
    }

    public class TwitterProcessor
    {
        public static TwitterKeyPair RequestKey(string ConsumerKey, string ConsumerSecret)
        {
            TwitterRequestKey Tk = new TwitterRequestKey(ConsumerKey, ConsumerSecret);
            // Any result other than OK returns null, so callers must check before using the pair.
            if (Tk.ShowDialog() == DialogResult.OK)
            {

                return new TwitterKeyPair(Tk.Token, Tk.TokenSecret);

            }
            else
            {
                return null;
            }
        }

        //common
        public static String ErrMessage = string.Empty;

        public static bool SendTweet(string ConsumerKey, string ConsumerSecret, string Token, string TokenSecret, string Msg)
        {
            ErrMessage = string.Empty;

            var result = false;

            try
            {
                // This setting is process-wide and affects every later connection in the
                // application.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                var param = Tweetinvi.Auth.CreateCredentials(ConsumerKey, ConsumerSecret, Token, TokenSecret);
                var user = Tweetinvi.User.GetAuthenticatedUser(param);
                var tweet = user.PublishTweet(Msg);

                // A null tweet counts as failure even when no exception was thrown.
                result = tweet != null;
                if (!result)
                {
                    ErrMessage = "The tweet was not published.";
                }
            }
            catch (Exception ex)
            {
                // Exceptions never propagate; the caller gets false and reads the reason here.
                ErrMessage = ex.Message;
            }

            return result;
        }


    }

}
