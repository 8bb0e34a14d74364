/*
 * Tracks one transfer from a source to a target path: From and To are fixed at construction, while
 * the progress flags and the error text, which starts empty, change as the transfer runs.
 */
using System;

namespace EVVETIA
{
    public class FromToPair
    {
        public string From
        {
            get;
            private set;
        }

        public string To
        {
            get;
            private set;
        }

        public bool Downloaded;
        public bool Downloading
        {
            get;
            set;
        }

        public string Err;
     

        public FromToPair(string from, string to)
        {
            From = from;
            To = to;
            Downloaded = false;
            Downloading = false;
            Err = String.Empty;
        }
    }
}
