/*
 * Event data that carries no values; raising the event is the whole message.
 */
namespace mibeDex.Builder.UI
{
    using System;

    public sealed class PageBackEventArgs : EventArgs
    {
        public PageBackEventArgs()
        {
            
        }
    }
}
