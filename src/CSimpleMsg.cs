using System;

namespace LordaVel
{
    /// <summary>
    /// One message of a conversation: typ 1 is incoming, 2 outgoing.
    /// </summary>
    public class CSimpleMsg
    {
        public int typ;
        public DateTime dt;
        public string Text;
        // Set once the bubble has transliterated an incoming text, so it is converted only once.
        public bool Translited;

        public CSimpleMsg(int _typ, DateTime _dt, string _Text)
        {
            typ = _typ;
            dt = _dt;
            Text = _Text;
        }
    }
}
