/*
 * Builds the outer and excluding joins from GroupJoin alone. LeftJoin and LeftExcludingJoin group
 * each source row with its matching inner rows. The right-hand forms swap the two sequences and
 * flip the selector's arguments. The full forms concatenate a left form with RightExcludingJoin.
 * Every result is a deferred query, and rows come in the driving sequence's order, with each
 * group's matches in inner order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Joins
{
    /// <summary>
    /// Outer and excluding joins in the shape of Enumerable.Join; a missing side reaches the
    /// result selector as default (null for classes).
    /// </summary>
    public static class JoinExtensions
    {
        public static IEnumerable<TResult> LeftJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            // DefaultIfEmpty turns an empty group into one default element, so an unmatched source
            // row still yields one row. Tom, with IdAddress 9, gives (Tom, null), while Anna's two
            // matches give two rows.
            return source.GroupJoin(inner, pk, fk, (s, matches) => new { s, matches })
                         .SelectMany(g => g.matches.DefaultIfEmpty(), (g, i) => result(g.s, i));
        }

        public static IEnumerable<TResult> RightJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            // Swapping the sequences and key selectors makes inner the driving side, and the
            // lambda flips the pair back so result still receives (source, inner).
            return inner.LeftJoin(source, fk, pk, (i, s) => result(s, i));
        }

        // The left join already holds every matched pair once, so only the unmatched inner rows
        // are added.
        public static IEnumerable<TResult> FullOuterJoinJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            // Both halves enumerate source and inner, so each sequence is read twice.
            return source.LeftJoin(inner, pk, fk, result)
                         .Concat(source.RightExcludingJoin(inner, pk, fk, result));
        }

        public static IEnumerable<TResult> LeftExcludingJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            // Only groups without a match pass, and the missing inner side reaches result as
            // default(TInner).
            return source.GroupJoin(inner, pk, fk, (s, matches) => new { s, matches })
                         .Where(g => !g.matches.Any())
                         .Select(g => result(g.s, default(TInner)));
        }

        public static IEnumerable<TResult> RightExcludingJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            return inner.LeftExcludingJoin(source, fk, pk, (i, s) => result(s, i));
        }

        public static IEnumerable<TResult> FulltExcludingJoin<TSource, TInner, TKey, TResult>(this IEnumerable<TSource> source, IEnumerable<TInner> inner, Func<TSource, TKey> pk, Func<TInner, TKey> fk, Func<TSource, TInner, TResult> result)
        {
            // Unmatched source rows come first, then unmatched inner rows.
            return source.LeftExcludingJoin(inner, pk, fk, result)
                         .Concat(source.RightExcludingJoin(inner, pk, fk, result));
        }
    }
}
