/*
 * Defines generic create, read, update and delete access for one entity type.
 */
using System;
using System.Collections.Generic;

namespace Torrotec.Framework.Entities
{
	public interface IRepository<TEntity>
		where TEntity : BaseEntity
	{
		IEnumerable<TEntity> All();
		/// <summary>
		/// Filters are plain Func delegates, not expression trees, so each one runs as compiled
		/// code on entity objects.
		/// </summary>
		bool Any(Func<TEntity, bool> func);
		int Count { get; }
		TEntity Create(TEntity t);
        /// <summary>
        /// Delete and Update return an int; the shown code does not say what it counts.
        /// </summary>
        int Delete(TEntity t);
        /// <summary>
        /// This overload deletes by predicate rather than by one instance.
        /// </summary>
        int Delete(Func<TEntity, Boolean> func);
		/// <summary>
		/// Find returns one entity; FindAll returns all that match.
		/// </summary>
		TEntity Find(Func<TEntity, bool> func);
		IEnumerable<TEntity> FindAll(Func<TEntity, Boolean> func);
        int Update(TEntity t);
	}
}
