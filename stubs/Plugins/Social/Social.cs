// Stand-ins for the share plugins (UnityTweetSharer and SocialConnector), written for this
// project: no social network is reached. A tweet logs and answers Done; a share logs.
using System;
using UnityEngine;

namespace UnityTweetSharer
{
    public enum TweetResult { Done, Cancelled, Failed }

    public class TweetSharer
    {
        public static readonly TweetSharer Instance = new TweetSharer();

        public void Tweet(string text, Action<TweetResult> callback, string url, string imagePath)
        {
            Debug.Log("TweetSharer.Tweet: " + url + (imagePath == null ? "" : " " + imagePath));
            if (callback != null) callback(TweetResult.Done);
        }
    }
}

public static class SocialConnector
{
    public static void Share(string text, string url = null, string imagePath = null)
    {
        Debug.Log("SocialConnector.Share: " + url + (imagePath == null ? "" : " " + imagePath));
    }
}
