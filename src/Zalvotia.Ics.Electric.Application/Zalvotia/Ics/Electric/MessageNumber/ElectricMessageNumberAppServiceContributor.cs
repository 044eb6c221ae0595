/*
 * Reports the number of open electric alert records for the message-number toolbar. Users lacking
 * the "Electric.ElectricAlertRecord" permission get null instead of a count.
 */
using Zalvotia.Ics.Electric.Alerts;
using Zalvotia.Ics.Electric.Localization;
using Zalvotia.Ics.MessageNumber.Toolbars;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.Electric.MessageNumber
{
    public class ElectricMessageNumberAppServiceContributor : IMessageNumberAppServiceContributor, ITransientDependency
    {
        private readonly IAuthorizationService AuthorizationService;
        private readonly IElectricAlertRecordRepository _repository;
        private readonly IStringLocalizer<ElectricResource> L;
        public ElectricMessageNumberAppServiceContributor(IAuthorizationService authorizationService, IElectricAlertRecordRepository repository, IStringLocalizer<ElectricResource> l)
        {

            AuthorizationService = authorizationService;
            _repository = repository;
            L = l;
        }

        public async Task<MessageNumberInfo> GetInfoAsync()
        {
            // A null return means this contributor shows no entry for the current user.
            if (!await AuthorizationService.IsGrantedAsync("Electric.ElectricAlertRecord")) return null;
            var queryable = await _repository.GetQueryableAsync();
            // Only records with IsClosed false are counted, so closing an alert lowers the badge.
            queryable = queryable.Where(x => !x.IsClosed);

            return new MessageNumberInfo
            {
                Key = "Electric",
                Name = L["Menu:Electric"],
                Count = queryable.Count()
            };
        }
    }
}
