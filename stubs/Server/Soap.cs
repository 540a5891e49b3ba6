// Back-office replacement: the SOAP side of the IDS web service. Requests and replies are read and written
// with the client proxy's own definitions (IDSWSService's [SoapDocumentMethod] methods and their types), so
// both sides share one. Each operation is answered by the Operations method of the same name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using IdsService.org.pelravik.cynedex;

namespace Server
{
    public class Soap
    {
        private const string Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Namespace = "http://remote.server.id.com/";

        private class Operation
        {
            public MethodInfo Handler;
            public XmlSerializer Request;
            public XmlSerializer Response;
        }

        /// <summary>Each operation by its request element's name.</summary>
        private static readonly Dictionary<string, Operation> Operations = Build();

        private readonly Operations Handlers;

        public Soap(Store store)
        {
            Handlers = new Operations(store);
        }

        /// <summary>
        /// Reads, for every proxy method that Operations answers, the request element (the parameter's attributes) and
        /// the reply element (the return value's attributes), as the client's SOAP protocol does.
        /// </summary>
        private static Dictionary<string, Operation> Build()
        {
            var importer = new XmlReflectionImporter(Namespace);
            var operations = new Dictionary<string, Operation>();

            foreach (var method in typeof(IDSWSService).GetMethods().Where(m => m.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false).Length > 0))
            {
                var handler = typeof(Operations).GetMethod(method.Name);
                if (handler == null) continue;

                var parameter = method.GetParameters()[0];
                var request = importer.ImportMembersMapping(method.Name, Namespace, new[]
                {
                    new XmlReflectionMember { MemberName = parameter.Name, MemberType = parameter.ParameterType, XmlAttributes = new XmlAttributes(parameter) }
                }, false);
                var response = importer.ImportMembersMapping(method.Name + "Response", Namespace, new[]
                {
                    new XmlReflectionMember { MemberName = method.Name + "Result", MemberType = method.ReturnType, XmlAttributes = new XmlAttributes(method.ReturnTypeCustomAttributes) }
                }, false);

                var serializers = XmlSerializer.FromMappings(new XmlMapping[] { request, response });
                operations[request[0].ElementName] = new Operation { Handler = handler, Request = serializers[0], Response = serializers[1] };
            }
            return operations;
        }

        /// <summary>The HTTP status and SOAP envelope that answer a request envelope: the operation's reply, or a fault.</summary>
        public (int Status, string Xml) Answer(string requestXml)
        {
            string operationName = "?";
            try
            {
                var document = new XmlDocument();
                document.LoadXml(requestXml);
                var body = document.GetElementsByTagName("Body", Envelope).OfType<XmlElement>().First();
                var element = body.ChildNodes.OfType<XmlElement>().First();
                operationName = element.LocalName;

                if (!Operations.TryGetValue(element.LocalName, out var operation))
                {
                    return Fault("soap:Client", "Unknown operation " + element.LocalName);
                }

                var reader = new XmlNodeReader(element);
                reader.MoveToContent();
                var arguments = (object[])operation.Request.Deserialize(reader);

                object result;
                try
                {
                    result = operation.Handler.Invoke(Handlers, arguments);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                return (200, Write(w => operation.Response.Serialize(w, new[] { result })));
            }
            catch (UnauthorizedAccessException ex)
            {
                return Fault("soap:Client", ex.Message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(operationName + ": " + ex.Message);
                return Fault("soap:Server", ex.Message);
            }
        }

        private static (int, string) Fault(string code, string message) => (500, Write(w =>
        {
            w.WriteStartElement("soap", "Fault", Envelope);
            w.WriteElementString("faultcode", code);
            w.WriteElementString("faultstring", message);
            w.WriteEndElement();
        }));

        private static string Write(Action<XmlWriter> body)
        {
            var text = new StringWriter();
            using (var w = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("soap", "Envelope", Envelope);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", Envelope);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return text.ToString();
        }
    }
}
