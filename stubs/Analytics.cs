// Stand-ins for the analytics plug-in and the publisher's utility class (analytics start, store
// links): no network here, so each call prints one line for what a player would see.
using System;

public enum GameAnalytics_Views { MAINMENU, LEVELSELECTION, LEVELLOAD }

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics instance = new GoogleAnalytics();

    public void SendlogForView(GameAnalytics_Views view) => Console.WriteLine("[analytics] view " + view);
}

public static class AGameUtils
{
    public static void initAnalytics() => Console.WriteLine("[analytics] started");
    public static void moreAppsLink() => Console.WriteLine("[link] more games page opened");
    public static void rateUsLink() => Console.WriteLine("[link] rating page opened");
}
