using Service.Interfaces;

namespace IdsService {
    /// <summary>
    /// The signed-in user that Connect returns.
    /// </summary>
    public class User : IUser {
        public string UserName { get; }
        public string CarrierId { get; }

        public User(string userName, string carrierId) {
            UserName = userName;
            CarrierId = carrierId;
        }
    }
}
