/*
 * Maps FieldACL attributes to an access level and uses it to mark only the writable properties of
 * an attached entity as modified.
 */
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Talrenia.Common.Security
{
    public static class SecurityExtentionMethods
    {
       public static AclType  AclAccessLevel(this  PropertyInfo prop)
       {
            var props = prop.GetCustomAttributes(typeof(FieldACL), true).Cast<FieldACL>().ToArray();
            // A property with no FieldACL counts as fully writable.
            if (props.Length == 0)
                return AclType.ReadWrite;

            // Starting from NoAccess and keeping the smaller value, the result is the lowest
            // AclType among the attributes and NoAccess.
            var AccessLevel = AclType.NoAccess;
            foreach(var acl in props)
            {
                if (acl.Access < AccessLevel)
                    AccessLevel = acl.Access;
            }
            return AccessLevel;
       }

        public static void SetEntityStateByAcl<T>(DbContext db, T entity) where T : class
        {
            // Marked Unchanged first, so SaveChanges writes only the properties flagged below.
            db.Entry(entity).State = EntityState.Unchanged;
            foreach (var prop in entity.GetType().GetProperties())
            {

                // Virtual properties and ones whose type name contains ICollection are skipped, so
                // only non-virtual, non-collection properties are considered.
                if (!prop.GetGetMethod().IsVirtual && !prop.PropertyType.Name.Contains("ICollection"))
                {
                    if (prop.AclAccessLevel()== AclType.ReadWrite)
                        db.Entry(entity).Property(prop.Name).IsModified = true;
                }
            }
        }
    }
}
