/*
 * Holds a component's name, object id and component id, plus a FlagSettings object that each
 * instance creates for itself. The parameterless constructor sets both ids to zero and leaves the
 * name null.
 */
namespace Chaosfunc
{
    internal class ChaosInfo
    {
        internal string ComponentName { get; set; }
        internal int ObjectId { get; set; }
        internal int ComponentId { get; set; }

        /// <summary>
        /// GetFlagSettings returns this same reference, so changes made through it alter this
        /// instance.
        /// </summary>
        internal FlagSettings flagSettings = new FlagSettings();

        internal ChaosInfo()
        {
            ObjectId = 0;
            ComponentId = 0;
        }

        internal ChaosInfo(string name, int oid, int cid)
        {
            ComponentName = name;
            ObjectId = oid;
            ComponentId = cid;
        }

        internal void SetFlagSettings(FlagSettings flagSettings)
        {
            this.flagSettings = flagSettings;
        }

        internal FlagSettings GetFlagSettings()
        {
            return flagSettings;
        }
    }
}
