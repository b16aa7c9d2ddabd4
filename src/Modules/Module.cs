/*
 * Base for feature modules whose on/off flag and settings live in database config under keys built
 * from "module" plus Code. Enable and Disable first run the subclass Start or Stop hook, and write
 * the flag only if it returns true. Subclasses read and write their own settings under that prefix
 * and raise reload events for subscribers.
 */
using System;

namespace SyroFen.CytaVik.Modules
{
    public abstract class Module
    {
        public abstract String Code { get; }

        public Boolean Enabled
        {
            get { return Database.GetConfigValue(ConfigKey) == "1"; }
        }

        String ConfigKey
        {
            get { return "module" + Code.FirstCharToUpper(); }
        }

        public event ModuleOrdersEventHandler OrdersReloadRequested;
        public event ModuleEventHandler TablesReloadRequested;

        public Boolean Enable()
        {
            // Short-circuit evaluation means a failed Start leaves the stored flag unchanged.
            return this.Start() && Database.UpdateConfig(ConfigKey, true);
        }

        public Boolean Disable()
        {
            return this.Stop() && Database.UpdateConfig(ConfigKey, false);
        }

        public virtual Boolean Start() { return true; }
        public virtual Boolean Stop() { return true; }

        protected String GetConfig(String name)
        {
            return Database.GetConfigValue(ConfigKey + name.FirstCharToUpper());
        }

        protected T GetConfig<T>(String name, T @default) where T : IConvertible
        {
            String value = Database.GetConfigValue(ConfigKey + name.FirstCharToUpper());
            // A missing value yields the default, and an unparsable one makes Convert.ChangeType
            // throw.
            return value == null ? @default : (T)Convert.ChangeType(value, typeof(T));
        }

        protected void UpdateConfig(String name, IConvertible value)
        {
            Database.UpdateConfig(ConfigKey + name.FirstCharToUpper(), (String)Convert.ChangeType(value, typeof(String)));
        }

        protected void RequestReloadOrders(Int32[] ids)
        {
            OrdersReloadRequested?.Invoke(this, ids);
        }

        protected void RequestReloadTables()
        {
            TablesReloadRequested?.Invoke(this);
        }
    }
}
