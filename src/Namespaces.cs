// ManageSchedulerSet imports these two namespaces of the maker's libraries; no type of theirs is
// used by this program, so they are declared here only so that its usings resolve.
namespace Calranex.UnityConnection.DatabaseFunctions { }

namespace Calranex.Windows.Utility.Scheduler { }
