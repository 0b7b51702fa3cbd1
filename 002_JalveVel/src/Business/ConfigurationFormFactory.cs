/*
 * Each method builds a DefinitionsManagementForm and gives it a view manager constructed around
 * that same form; the two differ only in the manager type, plain or intraday.
 */
using JalveVel.Controls;

namespace JalveVel.Business
{
    internal sealed class ConfigurationFormFactory
    {
        public static DefinitionsManagementForm NewDataProviderManagementForm()
        {
            DefinitionsManagementForm result = new DefinitionsManagementForm();

            ProviderViewManager manager = new ProviderViewManager(result);

            // The manager and the form now reference each other.
            result.ViewManager = manager;

            return result;
        }

        public static DefinitionsManagementForm NewIntradayDataProviderManagementForm()
        {
            DefinitionsManagementForm result = new DefinitionsManagementForm();

            IntradayProviderViewManager manager = new IntradayProviderViewManager(result);

            result.ViewManager = manager;

            return result;
        }
    }
}
