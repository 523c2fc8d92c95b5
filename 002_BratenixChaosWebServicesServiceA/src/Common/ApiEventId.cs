/*
 * Numeric event ids grouped by range: 2000s general, 3000s request pipeline, 4000s security, 5000s
 * object services. In the object services range each repository owns a block of 50, starting at a
 * multiple of 50, so a new operation takes the next free number in its block and a new repository
 * starts at the next unused multiple.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Common
{
    public static class ApiEventId
    {
        #region General (2000-2999)

        /// <summary>
        /// Each value must stay unique across all regions, or two different events would share one
        /// id.
        /// </summary>
        public const int GeneralSettingsError = 2000;

        public const int EventLogError = 2001;
        public const int UnhandledExceptionError = 2002;

        #endregion

        #region Request Pipeline (3000-3999)

        /// <summary>
        /// Only 3000–3002 are taken, leaving the rest of the range free.
        /// </summary>
        public const int GeneralRequestReceived = 3000;
        public const int GeneralRequestCompleted = 3001;
        public const int GeneralRequestCreated = 3002;

        #endregion
        
        #region Security (4000-4999)

        /// <summary>
        /// Security ids run consecutively from 4000 to 4003.
        /// </summary>
        public const int ChaosInit = 4000;
        public const int ChaosGetAuthEndpoint = 4001;
        public const int ChaosGetServiceSettings = 4002;
        public const int ChaosLogin = 4003;

        #endregion

        #region Object Services (5000-5999)

        /// <summary>
        /// Component repository ids use 5000–5010, leaving 5011–5049 free before the value list
        /// block.
        /// </summary>
        public const int ComponentRepositoryGetAsyncList = 5000;
        public const int ComponentRepositoryGetAsync = 5001;
        public const int ComponentRepositoryFormatIdAsync = 5002;
        public const int ComponentRepositoryCreateAsync = 5003;
        public const int ComponentRepositoryDeleteAsync = 5004;
        public const int ComponentRepositoryDeleteByIdAsync = 5005;
        public const int ComponentRepositoryUpdateAsync = 5006;
        public const int ComponentRepositoryUpdatePositionAsync = 5007;
        public const int ComponentRepositoryGetReferencesFromReferenceId = 5008;
        public const int ComponentRepositoryCreateSubComponent = 5009;
        public const int GetComponentIdentities = 5010;

        /// <summary>
        /// Value list block: 5050–5099.
        /// </summary>
        public const int ValueListRepositoryGetAsyncList = 5050;

        public const int ComponentTypeRepositoryGetAsyncList = 5100;

        public const int ComponentSystemRepositoryGetAsyncList = 5150;
        public const int ComponentSystemRepositoryGetSubComponents = 5151;

        /// <summary>
        /// Object repository uses 5200–5202 of its 5200–5249 block.
        /// </summary>
        public const int ComponentObjectRepositoryGetAsyncList = 5200;
        public const int ComponentObjectRepositoryHasAccess = 5201;
        public const int ComponentObjectRepositoryGetConstructionIds = 5202;

        public const int ComponentMetadataRepositoryGetAsyncList = 5250;
        public const int ComponentMetadataRepositoryGetValueListAsync = 5251;

        public const int ComponentLocationRepositoryGetAsyncList = 5300;

        public const int ComponentGroupRepositoryGetAsyncList = 5350;

        public const int ComponentAreaRepositoryGetAsyncList = 5400;

        /// <summary>
        /// Coordinate system block starts at 5450, the next step of 50 after areas at 5400.
        /// </summary>
        public const int ComponentsCoordinateSystemGetAsyncList = 5450;
        #endregion
    }
}
