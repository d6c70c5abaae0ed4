/*
 * Queue choices for back-posted indexing, plus alternate names.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum IndexingBackPostOption
    {
        BackPostIndexQueue,
        Indexing1Queue,
        PromptForQueue,
        // names the application services use
        Test,
        LocalProduction,
        /// <summary>
        /// These aliases reuse 0 to 2; Test and LocalProduction above are 3 and 4.
        /// </summary>
        BackPost = BackPostIndexQueue,
        Indexing = Indexing1Queue,
        Choice = PromptForQueue,
    }
}
