/*
 * Runs combo box text search off the calling thread. FindMatchingItems records the items, returns
 * nothing at once and calls FindItems, which cancels any earlier search and filters the items in
 * parallel chunks. Results come back through ItemsFound, raised by a continuation on the
 * synchronization context that was current when FindItems ran. A new Guid tags each search in
 * currentStateGuid, so only the newest search that did not fail reports its matches. Error paths
 * raise ItemsFound directly from the worker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Primitives;

namespace Landmark.Wpf.Client.ViewModels.Index;

public class CustomAsyncFilteringBehavior : IFilteringBehavior, IAsyncItemSearch, IValueRetriever, IDisposable
{
    /// <summary>
    /// Carries one search's outcome from the worker to the continuation: the matched items, the
    /// Guid the search started with, and whether it failed.
    /// </summary>
    private struct CurrentState
    {
        public IEnumerable<object>? Items { get; set; }
        public Guid State { get; set; }
        public bool HasError { get; set; }
    }
    #region Fields

    private CancellationTokenSource? currentCancellationTokenSource;
    private IList? currentItems;
    private IEnumerable<object>? currentEscapedItems;
    private string? currentTextSearchPath;
    private Guid currentStateGuid;

    #endregion
    #region Events

    public event EventHandler<AsyncItemSearchEventArgs>? ItemsFound;

    #endregion

    #region Public methods

    public IEnumerable<object> FindMatchingItems(string searchText, IList items, IEnumerable<object> escapedItems, string textSearchPath, TextSearchMode textSearchMode)
    {
        this.currentItems = items;
        this.currentEscapedItems = escapedItems;
        this.currentTextSearchPath = textSearchPath;

        // This is a sample predicate. It checks whether the text is contained somewhere in the item string, not only at the beginning.
        Predicate<object> predicate = (object i) => (i as string)?.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;

        // The string cast gives null for non-string items, and null >= 0 is false, so those items
        // never match. "ark" matches "Landmark" because the text may appear anywhere.
        this.FindItems(predicate);
        // Matches are delivered later through ItemsFound, never through this return value.
        return Enumerable.Empty<object>();
    }

    public void FindItems(Predicate<object> match)
    {
        // The new Guid is recorded before the worker starts, so any older search still running
        // compares unequal in ProcessFilteredItems.
        var state = new CurrentState { State = Guid.NewGuid() };
        this.currentStateGuid = state.State;
        if (this.currentCancellationTokenSource != null)
        {
            // Cancelling the previous token stops that search's chunk checks. It also cancels its
            // continuation, which was registered with the same token.
            this.currentCancellationTokenSource.Cancel(true);
        }
        this.currentCancellationTokenSource = new CancellationTokenSource();
        CancellationToken cancellationToken = this.currentCancellationTokenSource.Token;

        // FromCurrentSynchronizationContext needs a current SynchronizationContext on the calling
        // thread, such as a WPF dispatcher's, or it throws.
        Task.Factory
        .StartNew(() => this.FilterItemsParallel(match, this.currentItems, this.currentEscapedItems, this.currentTextSearchPath, cancellationToken, state), cancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default)
        .ContinueWith(task => this.ProcessFilteredItems(task.Result), cancellationToken, TaskContinuationOptions.AttachedToParent, TaskScheduler.FromCurrentSynchronizationContext());
    }


    public object GetValue(object item)
    {
        throw new NotSupportedException();
    }

    public void Dispose()
    {
        if (this.currentCancellationTokenSource != null)
        {
            this.currentCancellationTokenSource.Dispose();
        }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Starts one task per chunk, waits for all of them, then appends each task's matches in chunk
    /// order, so results keep the source order. A cancellation found out here reaches
    /// FilterItemsParallel as OperationCanceledException. One thrown inside a task arrives wrapped
    /// in the AggregateException from Task.WaitAll.
    /// </summary>
    private static IEnumerable<object> FilterItemsInChunks(Predicate<object> match, 
        IEnumerable<object> escapedItems, 
        CancellationToken token, 
        string? textSearchPath,
        IEnumerable<IEnumerable<object>> chunks, 
        List<Task<IEnumerable<object>>> tasks, 
        List<object> matchingItems)
    {
        foreach (var chunk in chunks)
        {
            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            tasks.Add(Task.Run(() =>
            {
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                // The Where query is lazy. Any() runs the predicate up to the first match, and
                // AddRange in the caller enumerates the chunk again to collect every match.
                IEnumerable<object> matchingItems = chunk.Where(i => match(i) && !escapedItems.Contains(i));
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                return (matchingItems.Any()) ? matchingItems : Enumerable.Empty<object>();
            }));
        }
        if (token.IsCancellationRequested)
        {
            token.ThrowIfCancellationRequested();
        }
        var array = tasks.ToArray();
        Task.WaitAll(array);
        foreach (Task<IEnumerable<object>> task in tasks)
        {
            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }
            matchingItems.AddRange(task.Result);
        }

        return matchingItems;
    }

    /// <summary>
    /// Yields lazy Take/Skip views rather than copies. Each later chunk skips past all earlier ones
    /// when enumerated, and an empty source yields no chunks.
    /// </summary>
    private static IEnumerable<IEnumerable<T>> Chunk<T>(IEnumerable<T> source, int chunksize)
    {
        while (source.Any())
        {
            yield return source.Take(chunksize);
            source = source.Skip(chunksize);
        }
    }

    private void ProcessFilteredItems(CurrentState currentState)
    {
        // Only the newest search, and only if it did not fail, raises ItemsFound, with a null
        // sender.
        bool isActual = this.currentStateGuid == currentState.State;
        var result = currentState.Items;
        if (isActual && !currentState.HasError)
        {
            this.ItemsFound?.Invoke(null, new AsyncItemSearchEventArgs(result));
        }
    }

    private CurrentState FilterItemsParallel(Predicate<object> match, IList items, IEnumerable<object>? escapedItems, string? textSearchPath, CancellationToken token, CurrentState currentState)
    {
        var list = new List<object>();

        // Chunk size is Count / ProcessorCount, or 1 when there are fewer items than processors.
        // With 4 processors, 10 items give size 2 and five chunks, 3 items give three chunks of
        // one, and 0 items give none, so the result is an empty list.
        IEnumerable<IEnumerable<object>> chunks = Chunk(items.OfType<object>(), items.Count < Environment.ProcessorCount ? 1 : items.Count / Environment.ProcessorCount);
        var task = new List<Task<IEnumerable<object>>>();
        AggregateException? aggregateException = null;

        try
        {
            currentState.Items = FilterItemsInChunks(match, escapedItems, token, textSearchPath, chunks, task, list);
            return currentState;
        }
        catch (OperationCanceledException ex)
        {
            // Cancelled between chunks: ItemsFound is raised here on the worker with whatever list
            // holds so far. HasError stays false and Items stays null.
            aggregateException = new AggregateException(new Exception[]
            {
                ex
            });
            this.ItemsFound?.Invoke(null, new AsyncItemSearchEventArgs(list, true, null));
        }
        catch (AggregateException ex2)
        {
            // Cancellations thrown inside tasks are dropped. A search cancelled mid-chunk is
            // therefore marked failed but raises nothing, while any other exceptions are reported
            // with the flattened text.
            currentState.HasError = true;
            AggregateException flattened = ex2.Flatten();
            List<Exception>? exceptions = null;
            for (int i = 0; i < flattened.InnerExceptions.Count; i++)
            {
                Exception exception = flattened.InnerExceptions[i];
                if (!(exception is OperationCanceledException))
                {
                    (exceptions ?? (exceptions = new List<Exception>())).Add(exception);
                }
            }
            if (exceptions?.Count > 0)
            {
                aggregateException = new AggregateException(flattened.ToString(), exceptions);
                this.ItemsFound?.Invoke(null, new AsyncItemSearchEventArgs(list, true, aggregateException));
            }
        }
        catch (Exception ex4)
        {
            // HasError keeps ProcessFilteredItems from raising this failure a second time.
            currentState.HasError = true;
            aggregateException = new AggregateException(ex4.ToString(), new List<Exception>
            {
                ex4
            });
            this.ItemsFound?.Invoke(null, new AsyncItemSearchEventArgs(list, true, aggregateException));
        }

        return currentState;
    }

    #endregion
}
