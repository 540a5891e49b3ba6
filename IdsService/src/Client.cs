using IdsService.org.pelravik.cynedex;

namespace IdsService {
    /// <summary>
    /// The SOAP client for one call: pointed at the current server's IDS web service, with the
    /// operation timeout current when it is made.
    /// </summary>
    public class Client : IDSWSService {
        public Client() {
            Url = Globals.EndPoints.CurrentServer.Main;
            Timeout = Globals.OperationTimeoutInSeconds * 1000;
        }
    }
}
