/*
 * Checks how FieldACL attributes resolve to an access level, and that SetEntityStateByAcl saves
 * only ReadWrite properties. The database test joins the "db" collection to get a fresh PostgreSQL
 * database from PostgresFixture.
 */
using Microsoft.EntityFrameworkCore;
using Talrenia.Common.Security;

namespace Talrenia.Common.Tests.Security;

public class AclLevelTests
{
    class Fields
    {
        public int Open { get; set; }
        [FieldACL("a")]
        public int Default { get; set; }
        [FieldACL("a", DefaultAccess = AclType.NoAccess)]
        [FieldACL("b", DefaultAccess = AclType.ReadOnly)]
        public int Lowest { get; set; }
    }

    [Fact]
    public void AclAccessLevel_NoneIsReadWrite_TheLowestOfSeveralWins()
    {
        // Looks up the property by name and asks the extension method for its level.
        AclType Level(string name) => typeof(Fields).GetProperty(name)!.AclAccessLevel();

        Assert.Equal(AclType.ReadWrite, Level(nameof(Fields.Open)));
        // A FieldACL without DefaultAccess gives NoAccess.
        Assert.Equal(AclType.NoAccess, Level(nameof(Fields.Default)));
        // With NoAccess under "a" and ReadOnly under "b", the expected level is ReadOnly.
        Assert.Equal(AclType.ReadOnly, Level(nameof(Fields.Lowest)));
    }
}

[Collection("db")]
public class SecurityDbTests
{
    readonly PostgresFixture fixture;

    public SecurityDbTests(PostgresFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void SetEntityStateByAcl_SavesOnlyReadWriteProperties()
    {
        using var db = fixture.NewContext();
        var item = new AclItem { Name = "old", Secret = "old" };
        db.AclItems.Add(item);
        db.SaveChanges();
        // Detaches the inserted item so that attaching a new instance with the same Id does not
        // clash with a tracked one.
        db.ChangeTracker.Clear();

        // Only Name is marked for saving, so Secret, whose level is NoAccess, keeps "old" in the
        // database.
        SecurityExtentionMethods.SetEntityStateByAcl(db, new AclItem { Id = item.Id, Name = "new", Secret = "new" });
        db.SaveChanges();
        db.ChangeTracker.Clear();

        var saved = db.AclItems.Single();
        Assert.Equal(("new", "old"), (saved.Name, saved.Secret));
    }
}
