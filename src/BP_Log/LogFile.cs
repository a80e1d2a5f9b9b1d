// The log writer of the Info view lives in this namespace.
namespace Fennovel.BP.BP_Log
{
}
