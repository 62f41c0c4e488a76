using System.Collections;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Client channel sink provider named after the formatter in mibeDex.Profiler.UI.exe.config. Mono's HTTP
    /// client channel hands the formatter the reply stream and never closes it, so each call to the service kept
    /// a connection open until the program ran out of sockets; its sink reads each reply to its end and closes it.
    /// </summary>
    public class ReadToEndSinkProvider : IClientChannelSinkProvider
    {
        #region Fields

        private IClientChannelSinkProvider next;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor the remoting configuration calls for a provider it names.
        /// </summary>
        public ReadToEndSinkProvider(IDictionary properties, ICollection providerData)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The next provider of the chain (the transport's).
        /// </summary>
        public IClientChannelSinkProvider Next
        {
            get { return this.next; }
            set { this.next = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the sink that stands before the transport sink.
        /// </summary>
        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            return new ReadToEndSink(this.next.CreateSink(channel, url, remoteChannelData));
        }

        #endregion

        #region ReadToEndSink

        private class ReadToEndSink : IClientChannelSink
        {
            private IClientChannelSink next;

            public ReadToEndSink(IClientChannelSink next)
            {
                this.next = next;
            }

            public IClientChannelSink NextChannelSink
            {
                get { return this.next; }
            }

            public IDictionary Properties
            {
                get { return null; }
            }

            public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                Stream response;
                this.next.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out response);
                MemoryStream copy = new MemoryStream();
                response.CopyTo(copy);
                response.Close();
                copy.Position = 0;
                responseStream = copy;
            }

            public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
            {
                this.next.AsyncProcessRequest(sinkStack, msg, headers, stream);
            }

            public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
            {
                sinkStack.AsyncProcessResponse(headers, stream);
            }

            public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
            {
                return this.next.GetRequestStream(msg, headers);
            }
        }

        #endregion
    }
}
