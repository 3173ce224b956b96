// Stand-in for Prime31's Social Networking plugin (Facebook): not signed in, every request answers with an error.
using System;

namespace Prime31
{
    public class FacebookMeResult
    {
        public string id;
    }

    public class Facebook
    {
        public static Facebook instance = new Facebook();

        public void getMe(Action<string, FacebookMeResult> completionHandler)
        {
            completionHandler("not signed in", null);
        }
    }
}
