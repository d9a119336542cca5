// Stand-in for the phone's share plug-in: prints what it would hand to the share sheet.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine($"share: {title} {url}");
}
