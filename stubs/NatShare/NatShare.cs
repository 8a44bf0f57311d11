// Stand-in for the NatShare native share sheet: prints what would be shared.
using System;

namespace NatShareU
{
    public static class NatShare
    {
        public static void ShareText(string text, Action callback) => Console.WriteLine("Share: " + text);
    }
}
