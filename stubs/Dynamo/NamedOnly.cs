// Plain stand-ins of host types that the parts only name (a property's type): no members.
namespace Dynamo.Core
{
    public partial class AuthenticationManager
    {
    }
}

namespace Dynamo.PackageManager
{
    public partial class PackageManagerClient
    {
    }
}

namespace Dynamo.Wpf.Interfaces
{
    public partial interface IBrandingResourceProvider
    {
    }
}
