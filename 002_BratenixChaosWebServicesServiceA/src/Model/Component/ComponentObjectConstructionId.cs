/*
 * Links an object id to a construction id and a description. The constructor sets all three, but
 * the public setters allow later changes.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public class ComponentObjectConstructionId : IComponentObjectConstructionId
    {
        public ComponentObjectConstructionId(int objectId, string constructionId, string description)
        {
            ObjectId = objectId;
            ConstructionId = constructionId;
            Description = description;
        }

        public int ObjectId { get; set; }

        public string ConstructionId { get; set; }

        public string Description { get; set; }
    }
}
