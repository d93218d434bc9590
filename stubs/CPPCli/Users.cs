// Stand-in for the SDK's users, roles and privileges: not the real SDK. They live in memory per
// described system.
using System.Collections.Generic;
using System.Linq;

namespace CPPCli
{
    public class NewUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string EmployeeId { get; set; }
        public bool MustChangePassword { get; set; }
    }

    public class User
    {
        private readonly SystemData _system;
        internal readonly List<Role> RoleList = new List<Role>();

        internal User(SystemData system, string name, string password, string employeeId)
        {
            _system = system;
            Name = name;
            Password = password;
            EmployeeId = employeeId;
        }

        public string Name { get; }

        public string EmployeeId { get; }

        internal string Password { get; private set; }

        public List<Role> Roles
        {
            get { lock (_system.Sync) return RoleList.ToList(); }
        }

        public Results.Value AddToRole(Role role)
        {
            if (role == null) return Results.Value.Failed;
            lock (_system.Sync)
            {
                if (!RoleList.Contains(role)) RoleList.Add(role);
            }

            return Results.Value.OK;
        }

        /// <summary>
        /// This stub ignores mustChangePassword and stores only the password.
        /// </summary>
        public Results.Value SetPassword(string password, bool mustChangePassword)
        {
            lock (_system.Sync) Password = password;
            return Results.Value.OK;
        }
    }

    public class Role
    {
        private readonly SystemData _system;
        private readonly List<Privilege> _privileges = new List<Privilege>();

        internal Role(SystemData system, string name)
        {
            _system = system;
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>A snapshot: callers remove privileges while they enumerate it.</summary>
        public List<Privilege> Privileges
        {
            get { lock (_system.Sync) return _privileges.ToList(); }
        }

        public Results.Value AddPrivilege(NewPrivilege privilege)
        {
            lock (_system.Sync)
                _privileges.Add(new Privilege { PermissionId = privilege.PermissionId, Priority = privilege.Priority });
            return Results.Value.OK;
        }

        public Results.Value RemovePrivilege(Privilege privilege)
        {
            lock (_system.Sync) return _privileges.Remove(privilege) ? Results.Value.OK : Results.Value.Failed;
        }
    }

    public class NewPrivilege
    {
        public Privilege.PermissionIds PermissionId { get; set; }
        public int Priority { get; set; }
    }

    public class Privilege
    {
        public enum PermissionIds
        {
            Unknown,
            PermissionRead,
            PermissionWrite,
            PermissionUpdate,
            PermissionPTZ
        }

        public PermissionIds PermissionId { get; set; }
        public int Priority { get; set; }
    }
}
