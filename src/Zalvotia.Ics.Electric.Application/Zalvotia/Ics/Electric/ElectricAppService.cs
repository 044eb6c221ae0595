/*
 * Base for this module's application services, so that subclasses localize with ElectricResource
 * and map objects through this module's mapper.
 */
using Zalvotia.Ics.Electric.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric;

public abstract class ElectricAppService : ApplicationService
{
    protected ElectricAppService()
    {
        LocalizationResource = typeof(ElectricResource);
        ObjectMapperContext = typeof(ElectricApplicationModule);
    }
}
