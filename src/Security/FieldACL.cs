/*
 * Property attribute that carries an access level; Access only reports DefaultAccess, which starts
 * at NoAccess unless the attribute usage sets it.
 */
namespace Talrenia.Common.Security
{
    /// <summary>Global Access Control for properties</summary>
    [System.AttributeUsage(System.AttributeTargets.Property, Inherited = true , AllowMultiple = true )]
    public class FieldACL : System.Attribute
    {
        readonly string AccessControlSys;
        public AclType DefaultAccess { get; set; } = AclType.NoAccess;

        public FieldACL(string AccessControlSys)
        {
            this.AccessControlSys = AccessControlSys;
        }

        public AclType Access {
            get { return  DefaultAccess; }
        }
    }
}
