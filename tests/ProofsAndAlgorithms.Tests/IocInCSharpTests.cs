/*
 * Runs the IocInCSharp sample programs as processes and compares their trimmed output. The
 * remoting client test starts a server process first and stops it afterwards. SayHello and
 * ConfigHandler are called in-process, and the objects that ConfigHandler builds are read by
 * reflection.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using IocInCSharp;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    [Collection("Console")]
    public class IocInCSharpTests
    {
        /// <summary>
        /// The output is trimmed, so a trailing newline or surrounding spaces do not affect any
        /// comparison.
        /// </summary>
        static string Run(string folder, string exe, string args = "") =>
            ProgramRunner.Run(ProgramRunner.Exe(folder, exe), args: args).Trim();

        [Fact]
        public void MainAppGreetsJanedoe()
        {
            Assert.Equal("你好，janedoe！", Run("IocInCSharp", "IocInCSharp.exe"));
        }

        [Theory]
        [InlineData("cnSayHello", "你好，jdoe！")]
        [InlineData("enSayHello", "Hello, jdoe")]
        public void FactoryGivesTheSayHelloTheConfigNames(string name, string greeting)
        {
            Assert.Equal(greeting, Run("SayHelloFactoryExample", "SayHelloFactoryExample.exe", name));
        }

        [Fact]
        public void FactoryGivesNullForAnUnknownName()
        {
            // An unknown name must give this line, not an exception or empty output.
            Assert.Equal("no object named nobody", Run("SayHelloFactoryExample", "SayHelloFactoryExample.exe", "nobody"));
        }

        [Fact]
        public void RemotingClientPrintsTheRemoteGreeting()
        {
            var server = ProgramRunner.Start(ProgramRunner.Exe("stubs/HelloGeneratorServer", "HelloGeneratorServer.exe"));
            try
            {
                // The client must not run before the server prints "listening", or its call would
                // find no endpoint.
                ProgramRunner.WaitFor(server, "listening");
                Assert.Equal("你好，jdoe！", Run("RemotingClient", "RemotingClient.exe"));
            }
            finally { ProgramRunner.Stop(server); }
        }

        [Fact]
        public void InterceptorRunsAroundTheGreeting()
        {
            // Trim only affects the ends, so the two inner breaks must be bare \n; with \r\n
            // output the first two items would keep a \r and fail to match.
            Assert.Equal(new[] { "Before Method Call...", "你好，jdoe！", "After Method Call..." },
                Run("MethodInterceptor", "MethodInterceptor.exe").Split('\n'));
        }

        [Fact]
        public void SayHelloWithoutGeneratorSaysSo()
        {
            // With no generator set, SayHelloTo prints this message rather than throwing.
            var output = ProgramRunner.Capture(() => new SayHello().SayHelloTo("jdoe"));
            Assert.Equal("Client.hello is not initialized", output.Trim());
        }

        [Fact]
        public void ConfigHandlerReadsObjectsAndTheirProperties()
        {
            var doc = new XmlDocument();
            // The XML comments check that non-element nodes are skipped, and object b with no
            // children checks that an object gets an empty property list.
            doc.LoadXml("<objects><!-- a --><object name='a' assembly='SayHello.dll' typeName='IocInCSharp.SayHello'><!-- its generator -->" +
                "<property name='HelloGenerator' assembly='HelloGenerator.dll' typeName='IocInCSharp.EnHelloGenerator'/>" +
                "</object><object name='b' assembly='B.dll' typeName='B'/></objects>");
            // Only the section node is passed; the other two arguments are null. GetField(name)
            // finds only public fields, so this works only while the fields read here stay public.
            var objects = (ArrayList)Field(new ConfigHandler().Create(null, null, doc.DocumentElement), "Objects");

            Assert.Equal(new[] { "a", "b" }, objects.Cast<object>().Select(o => (string)Field(o, "name")));
            Assert.Equal(new[] { "SayHello.dll", "IocInCSharp.SayHello" },
                new[] { "assemblyName", "typeName" }.Select(f => (string)Field(objects[0], f)));
            var property = Assert.Single((ArrayList)Field(objects[0], "properties"));
            Assert.Equal(new[] { "HelloGenerator", "HelloGenerator.dll", "IocInCSharp.EnHelloGenerator" },
                new[] { "propertyName", "assemblyName", "typeName" }.Select(f => (string)Field(property, f)));
            Assert.Empty((ArrayList)Field(objects[1], "properties"));
        }

        // ConfigInfo, ObjectInfo and PropertyInfo are internal to the program: their fields are read by reflection.
        static object Field(object o, string name) => o.GetType().GetField(name).GetValue(o);
    }
}
