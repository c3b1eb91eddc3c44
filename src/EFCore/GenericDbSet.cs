/*
 * Wraps an IQueryable of entities together with the DbContext behind it, so code that knows only
 * the entity type can query, find, add and remove through one object. Query members forward to the
 * wrapped queryable, while finds and change tracking go through the context. Key helpers read the
 * primary key from the context model and use only its first property.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Linq.Expressions;

namespace Talrenia.Common.EFCore;

public class GenericDbSet<TEntity> : IQueryable<TEntity>, IAsyncEnumerable<TEntity> where TEntity : class
{
    public IQueryable<TEntity> DbSet { get; }
    private readonly DbContext context;

    public GenericDbSet(DbContext context, IQueryable<TEntity> dbset)
    {
        this.context = context;
        this.DbSet = dbset;
    }

    public Type ElementType => DbSet.ElementType;

    public Expression Expression => DbSet.Expression;

    public IQueryProvider Provider => DbSet.Provider;

    /// <summary>
    /// Counter used by NewTempKeyValue; it starts at -1 and is decremented on each use, so numeric
    /// temporary keys from one instance are negative and distinct.
    /// </summary>
    long _tempKeyValue = -1;

    public IEnumerator<TEntity> GetEnumerator()
    {
        return DbSet.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return ((System.Collections.IEnumerable)DbSet).GetEnumerator();
    }

    public Type GetEntityType()
    {
        // The entity CLR type is the first generic argument of the wrapped queryable's runtime
        // type, so a DbSet<Order> yields Order.
        return DbSet.GetType().GenericTypeArguments[0];
    }

    public virtual IKey GetPrimaryKey()
    {
        // Throws when the type is absent from the model or has no primary key.
        var entityType = context.Model.FindEntityType(GetEntityType());
        return entityType?.FindPrimaryKey()
            ?? throw new InvalidOperationException($"No primary key on {entityType?.ClrType.FullName}");
    }

    /// <summary>
    /// Builds p =&gt; p.Key == key on the first key property by name; key 5 on an int Id gives p
    /// =&gt; p.Id == 5, and Expression.Equal throws if TKey does not match the property type.
    /// </summary>
    protected virtual Expression<Func<TEntity, bool>> GetFindExpression<TKey>(TKey key)
    {
        var keyProperty = GetPrimaryKey()
                    .Properties
                    .First();

        var parameter = Expression.Parameter(typeof(TEntity), "p");
        var propertyExpr = Expression.Property(parameter, keyProperty.Name);
        var constantExpr = Expression.Constant(key);
        BinaryExpression equalityExpr = Expression.Equal(propertyExpr, constantExpr);

        var lambda = Expression.Lambda<Func<TEntity, bool>>(equalityExpr, parameter);
        return lambda;
    }

    public virtual TEntity? Find<TKey>(TKey key)
    {
        // The context checks tracked entities before querying the database; the as-cast turns a
        // miss into null.
        var result = context.Find(GetEntityType(), key);
        return result as TEntity;
    }

    public virtual async ValueTask<TEntity?> FindAsync<TKey>(TKey key)
    {
        var result = await context.FindAsync(GetEntityType(), key);
        return result as TEntity;
    }

    public virtual TEntity New()
    {
        var keyProperty = GetPrimaryKey()
                    .Properties
                    .First();

        var result = (TEntity)Activator.CreateInstance(GetEntityType())!;
        return result;
    }

    /// <summary>
    /// Gives the CLR default for a value-type key, such as 0 for int or Guid.Empty for Guid, and
    /// null for reference-type keys such as string.
    /// </summary>
    public virtual object? DefaultKeyValue()
    {
        var keyProperty = GetPrimaryKey()
                    .Properties
                    .First();

        if (keyProperty.ClrType.IsValueType)
        {
            return Activator.CreateInstance(keyProperty.ClrType);
        }

        return null;
    }

    public object NewTempKeyValue()
    {
        var keyProperty = GetPrimaryKey()
                    .Properties
                    .First();

        // Guid keys get a fresh Guid and string keys its text form. Other key types get the
        // counter converted by Convert.ChangeType, so an int key receives -1 and then -2. A type
        // that cannot hold a negative value, such as byte, makes the conversion throw.
        if (keyProperty.ClrType == typeof(Guid))
        {
            return Guid.NewGuid();
        }

        if (keyProperty.ClrType == typeof(string))
        {
            return Guid.NewGuid().ToString();
        }

        return Convert.ChangeType(_tempKeyValue--, keyProperty.ClrType);
    }

    protected virtual void SetKeyValue(TEntity entity, object keyValue)
    {
        var keyProperty = GetPrimaryKey()
                   .Properties
                   .First();

        // Writes through the CLR property of the first key property; PropertyInfo is null when
        // that key has no CLR property.
        keyProperty.PropertyInfo!.SetValue(entity, keyValue);
    }

    /// <summary>
    /// Add, Remove and the range methods go to the DbContext, which resolves the entity set from
    /// each entity's type.
    /// </summary>
    public EntityEntry<TEntity> Add(TEntity entity)
    {
        return context.Add(entity);
    }

    public EntityEntry<TEntity> Remove(TEntity entity)
    {
        return context.Remove(entity);
    }

    public void AddRange(IEnumerable<TEntity> entities)
    {
        context.AddRange(entities);
    }

    public void AddRange(params TEntity[] entities)
    {
        context.AddRange(entities);
    }

    public void RemoveRange(IEnumerable<TEntity> entities)
    {
        context.RemoveRange(entities);
    }

    public void RemoveRange(params TEntity[] entities)
    {
        context.RemoveRange(entities);
    }

    IAsyncEnumerator<TEntity> IAsyncEnumerable<TEntity>.GetAsyncEnumerator(CancellationToken cancellationToken)
    {
        // Async enumeration works only when the wrapped queryable implements IAsyncEnumerable, as
        // EF Core queries do; otherwise this throws.
        if (DbSet is IAsyncEnumerable<TEntity> asyncEnumerable)
            return asyncEnumerable.GetAsyncEnumerator(cancellationToken);

        throw new InvalidOperationException("DbSet does not implement IAsyncEnumerable");
    }
}
