using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;
using EntityFramework.Mapping;
using System.Threading.Tasks;

namespace Infrastructure.Server.Entity.EntityFramework.Extended
{
	public interface IBatchRunner
	{
		int Delete<TEntity>(ObjectContext objectContext, EntityMap entityMap, ObjectQuery<TEntity> query) where TEntity : class;
        Task<int> DeleteAsync<TEntity>(ObjectContext objectContext, EntityMap entityMap, ObjectQuery<TEntity> query) where TEntity : class;
        int Update<TEntity>(ObjectContext objectContext, EntityMap entityMap, ObjectQuery<TEntity> query, Expression<System.Func<TEntity, TEntity>> updateExpression) where TEntity : class;
        Task<int> UpdateAsync<TEntity>(ObjectContext objectContext, EntityMap entityMap, ObjectQuery<TEntity> query, Expression<System.Func<TEntity, TEntity>> updateExpression) where TEntity : class;
    }
}
