/*
 * Defines a class whose single method takes no arguments and does nothing.
 */
namespace DYMO.Application.AllPlatforms
{
    public class Initializer
    {
        public void DoNothing()
        {
        }
    }
}
