// Stand-ins for host framework namespaces that the component imports but uses nothing of.
namespace torneTec.Veos.Common.Libraries.VeosCore.TraceAndTestSupport
{
}

namespace torneTec.Veos.Common.Libraries.VeosCore.Components
{
}

namespace torneTec.Veos.Common.Libraries.VeosCore.ObjectModel
{
}
