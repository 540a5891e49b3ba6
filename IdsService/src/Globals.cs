using System;

namespace IdsService {
    public static class Globals {
        public const int DEFAULT_TIMEOUT_IN_SECONDS = 60;
        public static int OperationTimeoutInSeconds = Globals.DEFAULT_TIMEOUT_IN_SECONDS;

        public static class EndPoints {
            public const string MITEDOR = "http://mitedor.fleet-host.example:8080/ids-beans/IDSWS";
            public const string CYNEDEX = "http://cynedex.fleet-host.example:8080/ids-beans/IDSWS";
            public const string TEST = "http://test.fleet-host.example:8080/ids-beans/IDSWS";
            public const string APP = "http://app.fleet-host.example:8080/ids-beans/IDSWS";
            public const string USERS = "http://users.fleet-host.example:8080/ids-beans/IDSWS";
            public const string REPORTS = "http://reports.fleet-host.example:8080/ids-beans/IDSWS";
            public const string DRIVERS = "http://drivers.fleet-host.example:8080/ids-beans/IDSWS";
            public const string IDS = "http://ids.fleet-host.example:8080/ids-beans/IDSWS";
            public const string OZ = "http://oz.fleet-host.example:8080/ids-beans/IDSWS";
            public const string OZ_MIRROR = "http://ozmirror.fleet-host.example:8080/ids-beans/IDSWS";
            public const string CUSTOM = "http://custom.fleet-host.example:8080/ids-beans/IDSWS";

            public const string PEEK_CYNEDEX = "http://cynedex.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_TEST = "http://test.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_APP = "http://app.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_USERS = "http://users.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_REPORTS = "http://reports.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_DRIVERS = "http://drivers.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_IDS = "http://ids.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_OZ = "http://oz.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_OZ_MIRROR = "http://ozmirror.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";
            public const string PEEK_CUSTOM = "http://custom.fleet-host.example:8080/peek-peekbeans/PeekManagerWS";

            public class ServerPair {
                public String Main;
                public String Peek;
            }

            // ** TEST/DEBUG **
            public static readonly ServerPair TestServerPair = new ServerPair {
                Main = Globals.EndPoints.APP,
                Peek = Globals.EndPoints.PEEK_APP
            };

            public static readonly ServerPair[] StandardServers = new[] {
                new ServerPair {
                    Main = Globals.EndPoints.DRIVERS,
                    Peek = Globals.EndPoints.PEEK_DRIVERS
            }, new ServerPair {
                    Main = Globals.EndPoints.APP,
                    Peek = Globals.EndPoints.PEEK_APP
                }
            };

            public static readonly ServerPair[] DebugServers = new[] {
                new ServerPair {
                    Main = Globals.EndPoints.CYNEDEX,
                    Peek = Globals.EndPoints.PEEK_APP
            }};

            public static readonly ServerPair[] UsersServer = new[] {
                new ServerPair {
                    Main = Globals.EndPoints.USERS,
                    Peek = Globals.EndPoints.PEEK_USERS
            }};

            public static readonly ServerPair[] CustomServer = new[] {
                new ServerPair {
                    Main = Globals.EndPoints.CUSTOM,
                    Peek = Globals.EndPoints.PEEK_CUSTOM
            }};

            public static readonly ServerPair[] LanvariaOzServers = new[] {
                new ServerPair {
                    Main = Globals.EndPoints.OZ,
                    Peek = Globals.EndPoints.PEEK_OZ
                }
            };
            public static ServerPair[] Servers = StandardServers;

            static readonly object LockObject = new object();
            static ServerPair _CurrentServer = Servers[0];
            public static ServerPair CurrentServer {
                get {
                    lock (Globals.EndPoints.LockObject) {
                        return Globals.EndPoints._CurrentServer;
                    }
                }
                set {
                    lock (Globals.EndPoints.LockObject) {
                        Globals.EndPoints._CurrentServer = value;
                    }
                }
            }

            public static bool UseTestingServer =
#if USE_TESTING_SERVER
            true;
#else
            false;
#endif

            static string _Reseller;
            internal static string Reseller {
                get => _Reseller;
                set {
                    value = value.ToUpper();
                    _Reseller = value;
                    IdsService.AveragePings.Clear();

                    if (UseTestingServer) {
                        Servers = DebugServers;
                        CurrentServer = Servers[0];
                    } else {
                        foreach (var s in ClientServersArray) {
                            if (s.ResellerId == value) {
                                Servers = s.Servers;
                                CurrentServer = s.Servers[0];
                                return;
                            }
                        }
                        Servers = StandardServers;
                        CurrentServer = Servers[0];
                    }
                }
            }
            static readonly ClientServers[] ClientServersArray = new[] {
                new ClientServers {
                    ResellerId = "PMLTEST",
                    Servers = LanvariaOzServers
                },
                new ClientServers {
                    ResellerId = "LANVARIA",
                    Servers = LanvariaOzServers
                },
                new ClientServers {
                    ResellerId = "PRIORITY",
                    Servers = StandardServers
                },
                new ClientServers {
                    ResellerId = "LANREZO",
                    Servers = LanvariaOzServers
                }
            };
            internal class ClientServers {
                public String ResellerId;
                public ServerPair[] Servers;
            }
        }
    }
}
