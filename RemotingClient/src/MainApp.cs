using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Configuration;

namespace IocInCSharp {
    #region Client Application
    public class MainApp {
        public static void Main() {
            //Create client sink provider
            BinaryServerFormatterSinkProvider serverSinkProvider =
                new BinaryServerFormatterSinkProvider();
            IClientChannelSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();

            //Keep the default type filter level, TypeFilterLevel.Low, 
            //which doesn't allow user classes to be sent across channels 
            //as arguments in parameters; the calls below pass only strings.
            serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;

            //Set the channel properties; the port comes from the config file.
            IDictionary ht = new Hashtable();
            ht["port"] = Convert.ToInt32(ConfigurationSettings.AppSettings["ClientPort"]);

            //Create channel
            HttpChannel channel = new HttpChannel(ht,
                clientSinkProvider, serverSinkProvider);

            //Register channel
            ChannelServices.RegisterChannel(channel);

            //Create a remote object
            ISayHello remoteSayHello = new SayHello();

            //Use RemoteServerUrl from config file.
            string serverUrl = ConfigurationSettings.AppSettings["RemoteServerUrl"];
            remoteSayHello.HelloGenerator = (IHelloGenerator)Activator.GetObject(
                typeof(IHelloGenerator), serverUrl);

            //Invoke service
            remoteSayHello.SayHelloTo("jdoe");
        }
    }

    #endregion
}
