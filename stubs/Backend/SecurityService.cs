// Stand-in for the user-rights (sign-in) service, outside this repository: it grants the signed-in user
// the rights that a setting lists, separated by commas.
using System.Collections.Generic;
using System.Linq;
using Pegasus.Client.Core.Infrastructure.Services;

namespace Pegasus.Client.Stubs
{
    public class SecurityService : ISecurityService
    {
        private readonly HashSet<string> _rights;

        public SecurityService(string rights)
        {
            _rights = new HashSet<string>((rights ?? "").Split(',').Select(right => right.Trim()));
        }

        public bool IsAccessAllowed(string right)
        {
            return _rights.Contains(right);
        }
    }
}
