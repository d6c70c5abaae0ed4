/*
 * Asynchronous combo box search that keeps string items starting with the typed text, ignoring
 * case. FindMatchingItems stores the items and returns nothing. FindItems cancels the earlier
 * search and starts a worker that splits the items into chunks, filters each chunk in its own task
 * and joins the matches in source order. A continuation on the caller's synchronization context
 * raises ItemsFound only when the search's Guid still equals currentStateGuid and no error was
 * recorded. Failures and cancellations between chunks are reported through ItemsFound from the
 * worker instead.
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

public class CustomAsyncFilteringBehaviorStartsWith : IFilteringBehavior, IAsyncItemSearch, IValueRetriever, IDisposable
{
    /// <summary>
    /// One search's matched items, starting Guid and failure flag, passed from FilterItemsParallel
    /// to ProcessFilteredItems.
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
        currentItems = items;
        currentEscapedItems = escapedItems;
        currentTextSearchPath = textSearchPath;


        // starts with match

        Predicate<object> predicate = (object i) => (i as string)!.ToLower().StartsWith(searchText.ToLower());
        // Items must be strings, and escapedItems must not be null. A non-string item makes the
        // predicate throw inside a chunk task, and this is reported through the AggregateException
        // path. "lan" matches "Landmark" but not "Old Landmark".
        FindItems(predicate);
        // Matches are delivered only through ItemsFound.
        return Enumerable.Empty<object>();


    }


    public void FindItems(Predicate<object> match)
    {
        // Recorded first, so an older search finishing later fails the Guid check in
        // ProcessFilteredItems.
        var state = new CurrentState { State = Guid.NewGuid() };
        this.currentStateGuid = state.State;
        // When a search is already running, its source is cancelled, which also cancels its
        // continuation. A fresh source for this search is then stored below in every case.
        if (this.currentCancellationTokenSource == null)
        {
            this.currentCancellationTokenSource = new CancellationTokenSource();
        }
        else
        {
            this.currentCancellationTokenSource.Cancel(true);

        }
        this.currentCancellationTokenSource = new CancellationTokenSource();
        CancellationToken cancellationToken = this.currentCancellationTokenSource.Token;

        // The filtering runs as a long-running task on the default scheduler. The continuation
        // needs a current SynchronizationContext here, or FromCurrentSynchronizationContext
        // throws.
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
    /// The chunk tasks do not check the token, so cancellation is seen only between chunk starts
    /// and while results are collected.
    /// </summary>
    private static IEnumerable<object> FilterItemsInChunks(Predicate<object>? match,
        IEnumerable<object>? escapedItems,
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

#pragma warning disable RA1004 // Avoid Task.Run
            tasks.Add(Task.Factory.StartNew<IEnumerable<object>>(() =>
            {
                // ToList runs the predicate over the whole chunk inside the task, so AddRange
                // later only copies the finished list.
                var matchedItems = chunk.Where(i => match!(i) && !escapedItems!.Contains(i)).ToList();


                return matchedItems;


            }));
#pragma warning restore RA1004 // Avoid Task.Run
        }
        if (token.IsCancellationRequested)
        {
            token.ThrowIfCancellationRequested();
        }
        var array = tasks.ToArray();
        // If any chunk task faulted, WaitAll throws an AggregateException holding those faults.
        Task.WaitAll(array);
        foreach (Task<IEnumerable<object>> task in tasks)
        {
            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }
            // Results are appended in task order, which is chunk order, so matches keep their
            // position in the source list.
            matchingItems.AddRange(task.Result);
        }

        return matchingItems;
    }

    /// <summary>
    /// Each chunk is a lazy Take over a Skip of the previous remainder. Enumerating a later chunk
    /// walks past every earlier one, and an empty source yields no chunks.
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
        // The sender is null, and stale or failed searches are dropped without any event.
        bool isActual = this.currentStateGuid == currentState.State;
        var result = currentState.Items;
        if (isActual && !currentState.HasError)
        {
            if(ItemsFound != null)
            {
                ItemsFound(null, new AsyncItemSearchEventArgs(result));
            }
        }
    }

    private CurrentState FilterItemsParallel(Predicate<object> match, IList items, IEnumerable<object>? escapedItems, string? textSearchPath, CancellationToken token, CurrentState currentState)
    {

        var list = new List<object>();


        // Chunk size is Count / ProcessorCount, or 1 when there are fewer items than processors.
        // With 4 processors, 9 items give size 2 and chunks of 2, 2, 2, 2 and 1, while 0 items
        // give no chunks and an empty result.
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
            // Cancelled between chunks: list already holds any matches collected before the check.
            // These are raised with no exception, HasError stays false and Items stays null.
            aggregateException = new AggregateException(
                                                new Exception[]
                                                {
                                                    ex
                                                });
            if(ItemsFound != null)
            {
                ItemsFound(null, new AsyncItemSearchEventArgs(list, true, null));
            }
        }
        catch (AggregateException ex2)
        {
            // Only non-cancellation exceptions are reported. If every inner exception was a
            // cancellation, the search is marked failed and no event is raised.
            currentState.HasError = true;
            AggregateException flattened = ex2.Flatten();
            List<Exception>? exceptions = null;
            for (int i = 0; i < flattened.InnerExceptions.Count; i++)
            {
                Exception exception = flattened.InnerExceptions[i];
                if (!(exception is OperationCanceledException))
                {
                    if (exceptions == null)
                    {
                        exceptions = new List<Exception>();
                    }
                    exceptions.Add(exception);
                }
            }
            if (exceptions != null && exceptions.Count > 0)
            {
                aggregateException = new AggregateException(flattened.ToString(), exceptions);
                if (ItemsFound != null)
                {
                    ItemsFound(null, new AsyncItemSearchEventArgs(list, true, aggregateException));
                }
            }
        }
        catch (Exception ex4)
        {
            // Any other exception is reported here, and HasError keeps the continuation from
            // raising ItemsFound again.
            currentState.HasError = true;
            aggregateException = new AggregateException(ex4.ToString(), new List<Exception>
                                                                {
                                                                    ex4
                                                                });
            if (ItemsFound != null)
            {
                ItemsFound(null, new AsyncItemSearchEventArgs(list, true, aggregateException));
            }
        }

        return currentState;
    }

    #endregion
}
