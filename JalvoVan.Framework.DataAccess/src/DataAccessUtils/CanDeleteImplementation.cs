/*
 * Decides whether an entity may be deleted by asking the database whether any dependent row still
 * refers to it. The first call for a given TEntity reads the model from the passed context and
 * builds three cached pieces. These are an Entity SQL query over the entity's set, a predicate
 * that is true when any dependent navigation property is filled, and a factory that makes a
 * key-match predicate for one entity. Each call then combines them into one query. The caches are
 * static per closed generic type, so every context used with that TEntity shares them.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;


namespace JalvoVan.Framework.DataAccess.DataAccessUtils
{
    public static class CanDeleteImplementation<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Serves as the "already built" flag: it is assigned last, so the other two caches are set
        /// whenever it is non-null.
        /// </summary>
        private static string _query;
        private static Expression<Func<TEntity, bool>> _expressionAny;
        private static Func<TEntity, Expression<Func<TEntity, bool>>> _getExpressionWhere;

        public static bool CanDelete(ObjectContext context, TEntity entity)
        {
            if (_query == null)
            {
                // Matches on the CLR simple name only, and First throws if no conceptual entity
                // type has that name. Only the first entity container is searched below.
                EntityType entityType = context.MetadataWorkspace.GetItems(DataSpace.CSpace).OfType<EntityType>().First(et => et.Name == typeof(TEntity).Name);
                var entityContainer = context.MetadataWorkspace.GetItems(DataSpace.CSpace).OfType<EntityContainer>().First();

                EntitySet entitySet = null;
                EntityType entityTypeLoop = entityType;
                // Walks up the inheritance chain because a derived type has no set of its own. For
                // Manager deriving from Person, with the set declared for Person, the loop moves
                // from Manager to Person and stops.
                while (entityTypeLoop != null && (entitySet = entityContainer.BaseEntitySets.OfType<EntitySet>().FirstOrDefault(es => es.ElementType == entityTypeLoop)) == null)
                {
                    entityTypeLoop = (EntityType)entityTypeLoop.BaseType;
                }
                if (entitySet == null)
                {
                    throw new InvalidOperationException();
                }

                //Get a list of C-SPACE navigational properties that can hold dependent entities
                var navigationProperties = entityType.NavigationProperties.Where(enp => (enp.FromEndMember.RelationshipMultiplicity == RelationshipMultiplicity.One &&
                                                                                     enp.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.ZeroOrOne)
                                                                                     || enp.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.Many).ToList();

                // With no such property nothing can depend on the entity. This early return leaves
                // _query null, so the metadata lookup repeats on every call for that type.
                if (navigationProperties.Count == 0)
                {
                    return true;
                }

                var expressionAnyParameter = Expression.Parameter(typeof(TEntity));
                // Builds e => e.A.Any() || e.B != null, with one term per property. Aggregate
                // cannot throw here because the list is non-empty.
                var expressionAnyExpression = navigationProperties.Select(np =>
                {
                    PropertyInfo property = typeof(TEntity).GetProperty(np.Name);
                    if (np.ToEndMember.RelationshipMultiplicity == RelationshipMultiplicity.Many)
                    {
                        // Uses the one-argument Enumerable.Any, closed over the property type's
                        // first generic argument.
                        var anyMethod = typeof(Enumerable).GetMethods().First(m => m.Name == "Any" && m.GetParameters().Length == 1).MakeGenericMethod(property.PropertyType.GetGenericArguments()[0]);
                        return (Expression)Expression.Call(null, anyMethod, Expression.MakeMemberAccess(expressionAnyParameter, property));
                    }
                    return Expression.NotEqual(Expression.MakeMemberAccess(expressionAnyParameter, property), Expression.Constant(null, typeof(object)));

                }).Aggregate((exp1, exp2) => (Expression.OrElse(exp1, exp2)));

                _expressionAny = Expression.Lambda<Func<TEntity, bool>>(expressionAnyExpression, expressionAnyParameter);

                var entityParameter = Expression.Parameter(typeof(TEntity));
                var expressionWhereParameter = Expression.Parameter(typeof(TEntity));
                var expressionWhereExpression = entityType.KeyMembers.Select(km =>
                {
                    var propertyInfo = typeof(TEntity).GetProperty(km.Name);

                    return Expression.Equal(
                         Expression.MakeMemberAccess(expressionWhereParameter, propertyInfo),
                         Expression.MakeMemberAccess(entityParameter, propertyInfo));
                }).Aggregate((k1, k2) => Expression.AndAlso(k1, k2));

                Expression<Func<TEntity, bool>> expressionWhere = Expression.Lambda<Func<TEntity, bool>>(expressionWhereExpression, expressionWhereParameter);
                // Expression.Lambda quotes the inner lambda. The compiled delegate therefore
                // returns x => x.Key == entity.Key, with the terms ANDed for composite keys and
                // the given entity's key values bound in.
                _getExpressionWhere = Expression.Lambda<Func<TEntity, Expression<Func<TEntity, bool>>>>(expressionWhere, entityParameter).Compile();

                // OFTYPE narrows a set declared for a base type to rows of TEntity.
                _query = String.Format("SELECT VALUE entity FROM OFTYPE({0}.{1}, {2}) AS entity", entityContainer.Name, entitySet.Name, typeof(TEntity).FullName);
            }

            IQueryable<TEntity> query = context.CreateQuery<TEntity>(_query)
                                               .Where(_getExpressionWhere(entity))
                                               .Where(_expressionAny);

            // Projecting to true makes FirstOrDefault yield false when no row matches. An entity
            // with no dependents therefore returns true, and one with even a single dependent row
            // returns false.
            return !query.Select(e => true).FirstOrDefault();
        }
    }
}
