using System;
using System.Reflection;
using Newtonsoft.Json;
using Protocol.Utilities;

namespace Protocol.Data
{
    public class MessagingRequest
    {
        //just driver for now but later maybe we have a global dispatch board that sends to all other dispatch boards -- or for customers
        public enum MESSAGING_CONNECTION_TYPE
        {
            DRIVER,
            DISPATCH_BOARD,
            DRIVER_BOARD
        }

        public MESSAGING_CONNECTION_TYPE ConnectionType { get; set; }
        /// <summary>
        /// Defaults to "default" when no board is named.
        /// </summary>
        public string Board { get; set; } = "default";
    }

    public class MessagingKeys
    {
        //value is signing key... character in simple case...
        //if we simplify to one authenticator key, then authentication key allows secure connection... dunno really.

        public bool Connected { get; set; }

        public string Pk { get; set; } = "";
        public string Sk { get; set; } = "";

        public string Id { get; set; } = "";
        public string Sub { get; set; } = "";
    }

    public abstract class AMessage
    {
        private object _Object;
        private string _Type;

        [JsonProperty]
        public string Type
        {
            get
            {
                // Filled from the payload's runtime type, so a subclass instance records the
                // subclass name, not the declared generic argument.
                if (string.IsNullOrWhiteSpace(_Type) && _Object != null)
                {
                    _Type = _Object.GetType().FullName;
                }

                return _Type;
            }
            private set
            { // NOTE! this can create a type / _Object mismatch if _Object is not set, but we don't serialize this...
                _Type = value;
            }
        }

        [JsonProperty]
        protected string Jo { get; set; }


        /// <summary>
        /// Rebuilt lazily from Jo and Type on first read, then cached, so a message read from JSON
        /// only pays for deserialization when its payload is used.
        /// </summary>
        [JsonIgnore]
        protected object Object => _Object ?? (_Object = JsonConvert.DeserializeObject(Jo, ResolvePayloadType(Type)));

        private static readonly Assembly[] PayloadAssemblies = { typeof(AMessage).Assembly, typeof(object).Assembly };

        private static System.Type ResolvePayloadType(string typeName)
        {
            // Only types from this assembly or the core library resolve; any other assembly name
            // yields null and the deserialize falls back to untyped JSON.
            return System.Type.GetType(typeName,
                name => Array.Find(PayloadAssemblies, a => AssemblyName.ReferenceMatchesDefinition(name, a.GetName())),
                (assembly, name, ignoreCase) => assembly != null
                    ? assembly.GetType(name, false, ignoreCase)
                    : typeof(AMessage).Assembly.GetType(name, false, ignoreCase) ?? typeof(object).Assembly.GetType(name, false, ignoreCase),
                false);
        }

        [JsonIgnore]
        public string ToJson => JsonConvert.SerializeObject(this);

        protected AMessage()
        {

        }

        protected AMessage(object obj)
        {
            _Object = obj;
            // Serialized once at construction; later changes to obj are not reflected in Jo.
            Jo = JsonConvert.SerializeObject(obj);
        }
    }

    public class Message : AMessage
    {
        /// <summary>
        /// Internal so callers outside the assembly go through Message&lt;T&gt;.ToTMessageClass for
        /// a typed payload.
        /// </summary>
        internal object Object => base.Object; //prevent direct access... could use getter on Jo instead... /shrug

        public static Message FromJson(string messageJson)
        {
            return JsonConvert.DeserializeObject<Message>(messageJson);
        }
    }

    public class Message<TMessageClass> : AMessage where TMessageClass : class
    {
        public TMessageClass Object => (TMessageClass)base.Object;

        public static TMessageClass ToTMessageClass(Message m)
        {
            // Throws InvalidCastException if the stored Type names a different class than
            // TMessageClass.
            return (TMessageClass)m.Object;
        }

        public Message(TMessageClass obj) : base(obj)
        {
        }
    }

    public class MTrip : Message<Trip>
    {
        public MTrip(Trip obj) : base(obj) { }
    }

    public class MTripStatusUpdate : Message<TripStatusUpdate>
    {
        public MTripStatusUpdate(TripStatusUpdate status) : base(status) { }
    }

    //supports g/setexcept for signature -- justified for general updates... maybe?
    public class TripUpdateWithSignature : TripUpdate
    {
        [JsonIgnore]
        public Signature Signature { get { return S; } set { S = value; } }

        /// <summary>
        /// Defaults to an empty Signature, so S is not null after the parameterless constructor
        /// used by deserialization.
        /// </summary>
        public Signature S { get; set; } = new Signature();

        public TripUpdateWithSignature() : base() { }

        public TripUpdateWithSignature(TripUpdate t, Signature s) : base(t)
        {
            Signature = s;
        }
    }
}
