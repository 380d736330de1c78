/*
 * Supplies a fixed greeting through ISayHello, the same on every read.
 */
namespace SpringDotNETExample
{
    public class WorldSayHello : ISayHello
    {
        public string SayHello
        {
            get
            {
                return "Hello Friend!";
            }
        }
    }
}
