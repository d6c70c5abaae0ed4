/*
 * Plain data holder for one index entry: a name, status, page count and id, plus several
 * Nb-prefixed values kept as strings, with no behavior of its own.
 */
namespace Landmark.Domain.MainModule.Entities
{
	#pragma warning disable 1591	
	public class AlphaIndex
	{
		public string Name { get; set; }
		public string Status { get; set; }
		public int PageCount { get; set; }
		public int Id { get; set; }

        public string NbAdditions { get; set; }
        public string NbBook { get; set; }
        public string NbPage { get; set; }
        public string NbSection { get; set; }
        public string NbTown { get; set; }
        public string NbRange { get; set; }
	}
    #pragma warning restore 1591
}
