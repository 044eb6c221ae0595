/*
 * Serves permission-checked, read-only queries over electric records through the ABP read-only
 * application service. The CreateFilteredQueryAsync and MapToGetListOutputDtosAsync overrides
 * shape the base listing pipeline: they restrict records to known clients' device numbers and a
 * client-time window, then attach client names from a cache. The GetListAsync override does not
 * use that pipeline. It pages client records for one client id through a separately resolved
 * repository and stamps each DTO with that client's name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Records;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Electric.Electrics
{
    public class ElectricRecordAppService : ReadOnlyAppService<
        ElectricRecord, //The ElectricRecord entity
        ElectricRecordDto, //Used to show electric records
        Guid, //Primary key of the ElectricRecord entity
        ElectricRecordPagedAndSortedResultRequestDto>, //Used for paging/sorting
        IElectricRecordAppService //implement the IElectricRecordAppService
    {
        private readonly IElectricRecordRepository _repository;
        private readonly IElectricClientRepository _electricClientRepository;
        /// <summary>
        /// Resolved from the lazy service provider on every access, so the constructor does not
        /// need this repository.
        /// </summary>
        private IElectricClientRecordRepository RecordRepository => LazyServiceProvider.GetRequiredService<IElectricClientRecordRepository>();

        /// <summary>
        /// Single-record and list reads both require this same permission name.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Electric.ElectricRecord";
        protected override string GetListPolicyName { get; set; } = "Electric.ElectricRecord";

        public ElectricRecordAppService(IElectricRecordRepository repository, IElectricCurrentDataAppService currentDataService, IElectricClientRepository electricClientRepository)
            : base(repository)
        {
            _repository = repository;
            _electricClientRepository = electricClientRepository;
        }

        /// <summary>
        /// Returns null instead of a query when no clients exist, or when the requested device
        /// number belongs to no client.
        /// </summary>
        protected override async Task<IQueryable<ElectricRecord>> CreateFilteredQueryAsync(ElectricRecordPagedAndSortedResultRequestDto input)
        {
            var items = await _electricClientRepository.GetListAsync();
            if (items == null || items.Count < 1)
            {
                return null;
            }
            var deviceNos = items.Select(item => item.DeviceNo).ToArray();
            if (deviceNos == null)
            {
                return null;
            }

            var query = await base.CreateFilteredQueryAsync(input);
            if (!input.DeviceNo.IsNullOrEmpty())
            {
                // For example, a requested DeviceNo of "A1" that matches no client's DeviceNo
                // yields null, not an empty result.
                if (!deviceNos.Contains(input.DeviceNo))
                {
                    return null;
                }
                query = query.Where(x => x.DeviceNo == input.DeviceNo);
            }
            else
            {
                query = query.Where(x => deviceNos.Contains(x.DeviceNo));
            }
            // A bound left at DateTime.MinValue is ignored. The begin bound is inclusive and the
            // end bound exclusive, so two midnights one day apart cover exactly that one day.
            return query
                .WhereIf(input.BeginDate > DateTime.MinValue, x => x.ClientTime >= input.BeginDate)
                .WhereIf(input.EndDate > DateTime.MinValue, x => x.ClientTime < input.EndDate)
                ;
        }

        protected override async Task<List<ElectricRecordDto>> MapToGetListOutputDtosAsync(List<ElectricRecord> entities)
        {
            var dtos = await base.MapToGetListOutputDtosAsync(entities);
            foreach (var item in dtos)
            {
                // Makes one cache lookup per DTO. An unknown device leaves ClientName unset.
                var electric = await _electricClientRepository.GetCacheAsync(item.DeviceNo);
                if (electric!=null)
                {
                    item.ClientName =electric.Name;
                }
            }
            return dtos;
        }

        public override async Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input)
        {
            await CheckGetListPolicyAsync();

            // Filtering, paging and sorting all happen in the repository call.
            var items = await RecordRepository.GetListAsync(input.ClientId, input.BeginDate, input.EndDate, input.SkipCount, input.MaxResultCount, input.Sorting);
            var dtos = ObjectMapper.Map<List<ElectricClientRecord>, List<ElectricRecordDto>>(items);

            // Looked up once, because every record in the page belongs to input.ClientId.
            var electric = await _electricClientRepository.GetAsync(input.ClientId);
            foreach (ElectricRecordDto item in dtos)
            {
                item.ClientName = electric.Name;
            }
            // Uses the same filters without paging, so TotalCount covers all matches, not just
            // this page.
            var count = await RecordRepository.GetCountAsync(input.ClientId, input.BeginDate, input.EndDate);
            return new PagedResultDto<ElectricRecordDto>() { Items = dtos, TotalCount = count };
        }
    }
}
