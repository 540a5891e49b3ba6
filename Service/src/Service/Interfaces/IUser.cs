namespace Service.Interfaces
{
    /// <summary>
    /// The user that Connect and Login return.
    /// </summary>
    public interface IUser
    {
        string UserName { get; }
        string CarrierId { get; }
    }
}
