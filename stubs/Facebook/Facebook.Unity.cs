// Stand-in for the Facebook SDK's types (Facebook.Unity) that the game names.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
    }
}
