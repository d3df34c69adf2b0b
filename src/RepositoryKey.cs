/*
 * Pairs a repository id with a description and exposes a combined label.
 */
namespace SesameWindowsClient.Definitions
{
    public class RepositoryKey
    {
        public RepositoryKey(string id, string description)
        {
            Id = id;
            Description = description;
        }

        public string Id { get; set;}
        public string Description { get; set; }

        public string Display {
            get
            {
                // Id "a" with description "b" gives "a - b"; a null part becomes empty text.
                return Id + " - " + Description;
            }
        }
    }
}
