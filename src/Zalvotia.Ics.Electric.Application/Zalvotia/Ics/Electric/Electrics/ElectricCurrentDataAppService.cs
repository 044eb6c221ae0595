/*
 * Read-only application service for electric current data records, in which list queries return
 * only records whose device number belongs to a client from the client repository. Each listed DTO
 * then gets that client's name through a per-device cache lookup. GetAllListAsync checks the list
 * permission and maps entities from the data repository's own GetAllListAsync, which does not pass
 * through the device filter defined here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Localization;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using System.Linq.Dynamic.Core;

namespace Zalvotia.Ics.Electric.Electrics
{
    public class ElectricCurrentDataAppService : ReadOnlyAppService<ElectricCurrentData, ElectricCurrentDataDto, string, PagedAndSortedResultRequestDto>, IElectricCurrentDataAppService
    {
        private readonly ILogger<ElectricCurrentDataAppService> _log;
		private readonly IElectricCurrentDataRepository _repository;
        private readonly Clients.IElectricClientRepository _electricClientRepository;

        /// <summary>
        /// Single-item reads and list reads both require this same permission name.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Electric.ElectricCurrentData";
		protected override string GetListPolicyName { get; set; } = "Electric.ElectricCurrentData";

		public ElectricCurrentDataAppService(ILogger<ElectricCurrentDataAppService> log, IElectricCurrentDataRepository repository, Clients.IElectricClientRepository electricClientRepository) : base(repository)
		{
			LocalizationResource = typeof(ElectricResource);
			_log = log;
			_repository = repository;
			_electricClientRepository = electricClientRepository;
		}
		protected override async Task<IQueryable<ElectricCurrentData>> CreateFilteredQueryAsync(PagedAndSortedResultRequestDto input) {
			var query = await base.CreateFilteredQueryAsync(input);
			var clients = await _electricClientRepository.GetListAsync();
			// With no clients, null or empty, the array is empty, so the filter matches nothing
			// and the list is empty.
			var deviceNos = clients?.Count > 0 ? clients.Select(item => item.DeviceNo).ToArray() : new string[0];
			return query.Where(x => deviceNos.Contains(x.DeviceNo));
		}
		protected override async Task<List<ElectricCurrentDataDto>> MapToGetListOutputDtosAsync(List<ElectricCurrentData> entities)
		{
			var dtos = await base.MapToGetListOutputDtosAsync(entities);
			//获得业主管理中的设备名称
			foreach (var item in dtos)
			{
				// One cache lookup per DTO; when no client is found, ClientName keeps whatever the
				// base mapping gave it.
				var client = await _electricClientRepository.GetCacheAsync(item.DeviceNo);
				if (client != null)
				{
					item.ClientName = client.Name;
				}
			}
			return dtos;
		}
		public virtual async Task<List<ElectricCurrentDataDto>> GetAllListAsync() {
			// Checks the permission before any data is read.
			await CheckGetListPolicyAsync();
			var entities = await _repository.GetAllListAsync();
			return await MapToGetListOutputDtosAsync(entities);
		}
	}
}
