/*
 * Declares the read-only greeting contract that Program resolves and prints.
 */
namespace SpringDotNETExample
{
    public interface ISayHello
    {
        string SayHello { get; }
    }
}
