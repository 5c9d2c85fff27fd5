/*
 * Declares configuration generation, testing with an out success percentage, and clearing.
 */
namespace CmdInterface
{
    public interface IRecursiveRunner
    {
        bool generateConfigurations(bool bAPI);
        bool testConfigurations(long maxCount, string logFile, out int succeededPercentage);
        void clear(bool bAPI);
    }
}
