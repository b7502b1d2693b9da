namespace Pelsara.Implementation.Social
{
    /// <summary>
    /// A Facebook user: the local player or a friend.
    /// </summary>
    public class FacebookUser
    {
        public string Gender;
        public int BirthYear;
    }
}
