/*
 * Serves alert records through ABP's read-only application service and adds operations to close
 * records, read and write cached alerts, build reports and count records. Paged list requests go
 * through CreateFilteredQueryAsync, which narrows the query by permission and by the request's
 * filters. MapToGetListOutputDtosAsync then fills in each client's name from the client
 * repository's cache. The day-scoped methods compute a window from local midnight today to the
 * next midnight and pass it to repository queries. Each public operation checks a policy before it
 * touches the repository.
 */
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Enums;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertRecordAppService : ReadOnlyAppService<ElectricAlertRecord, ElectricAlertRecordDto, Guid, ElectricAlertRecordPagedAndSortedResultRequestDto>, IElectricAlertRecordAppService
{
    private readonly IElectricAlertRecordRepository _repository;
    private readonly IElectricClientRepository _clientRepository;

    protected override string GetPolicyName { get; set; } = "Electric.ElectricAlertRecord";
    protected override string GetListPolicyName { get; set; } = "Electric.ElectricAlertRecord";
    /// <summary>
    /// Checked separately from the Get and GetList policies; it decides whether the filtered query
    /// and the day lists return real records.
    /// </summary>
    private const string ViewAlertPolicyName = "Electric.ElectricAlertRecord.ViewAlert";

    public ElectricAlertRecordAppService(IElectricAlertRecordRepository repository, IElectricClientRepository clientRepository) : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
    }

    /// <summary>
    /// Closing needs only the Get policy. The repository applies the close fields and returns the
    /// updated entity for mapping.
    /// </summary>
    public virtual async Task<ElectricAlertRecordDto> CloseAsync(Guid id, bool IsClose, Guid? CloserId, string closerName, DateTime? CloseTime, string CloseContent)
    {
        await CheckPolicyAsync(GetPolicyName);
        var entity = await _repository.CloseAsync(id, IsClose, CloserId, closerName, CloseTime, CloseContent);
        return await MapToGetOutputDtoAsync(entity);
    }

    protected override async Task<IQueryable<ElectricAlertRecord>> CreateFilteredQueryAsync(ElectricAlertRecordPagedAndSortedResultRequestDto input)
    {
        var query = await _repository.GetQueryableAsync();

        if (!await AuthorizationService.IsGrantedAsync(ViewAlertPolicyName))
        {
            // Without the view-alert permission, only records whose BeginTime is before 1 January
            // 2000 remain.
            query = query.Where(x => x.BeginTime < new DateTime(2000, 1, 1));
        }

        // Each WhereIf adds its filter only when its condition holds, so a date left at
        // DateTime.MinValue counts as unset. EndDate is exclusive: a BeginDate of midnight on day
        // D with an EndDate of midnight on D+1 keeps only records that began on day D.
        return query
            .WhereIf(input.BeginDate > DateTime.MinValue, x => x.BeginTime >= input.BeginDate)
            .WhereIf(input.EndDate > DateTime.MinValue, x => x.BeginTime < input.EndDate)
            .WhereIf(input.AlertType.HasValue, x => x.AlertType == input.AlertType)
            .WhereIf(input.ClientId.HasValue, x => x.ClientId == input.ClientId);
    }

    protected override async Task<List<ElectricAlertRecordDto>> MapToGetListOutputDtosAsync(List<ElectricAlertRecord> entities)
    {
        var dtos = await base.MapToGetListOutputDtosAsync(entities);

        // Looks up the cache once per DTO. When no client is found, ClientName keeps whatever the
        // base mapping gave it.
        foreach (var item in dtos)
        {
            var client = await _clientRepository.GetCacheAsync(item.ClientId);
            if (client != null)
            {
                item.ClientName = client.Name;
            }
        }

        return dtos;
    }

    public virtual async Task<List<ElectricAlertRecordDto>> GetAllListAsync()
    {
        await CheckGetListPolicyAsync();
        // A caller with the list policy but without view-alert permission gets an empty list
        // instead of an error.
        if (!await AuthorizationService.IsGrantedAsync(ViewAlertPolicyName))
        {
            return new List<ElectricAlertRecordDto>();
        }
        // Uses the local date, so the window runs from today's midnight to tomorrow's midnight in
        // server time.
        DateTime beginTime = DateTime.Today;
        DateTime endTime = DateTime.Today.AddDays(1);
        var entities = await _repository.GetAllListAsync(beginTime, endTime);
        return await MapToGetListOutputDtosAsync(entities);
    }

    public virtual async Task<List<ElectricAlertRecordDto>> GetTodayListAsync()
    {
        await CheckGetListPolicyAsync();
        if (!await AuthorizationService.IsGrantedAsync(ViewAlertPolicyName))
        {
            return new List<ElectricAlertRecordDto>();
        }
        DateTime beginTime = DateTime.Today;
        DateTime endTime = DateTime.Today.AddDays(1);
        var entities = await _repository.GetAllListAsync(beginTime, endTime);
        return await MapToGetListOutputDtosAsync(entities);
    }

    public virtual async Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync()
    {
        // The report methods check only the list policy, not the view-alert permission.
        await CheckGetListPolicyAsync();
        DateTime beginTime = DateTime.Today;
        DateTime endTime = DateTime.Today.AddDays(1);
        return await _repository.GetAlertTypeReportListAsync(beginTime, endTime);
    }

    public virtual async Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync()
    {
        await CheckGetListPolicyAsync();
        DateTime beginTime = DateTime.Today;
        DateTime endTime = DateTime.Today.AddDays(1);
        return await _repository.GetAlertLevelReportListAsync(beginTime, endTime);
    }

    public virtual async Task<ElectricAlertRecordDto> GetCacheAsync(Guid clientId, ElectricAlertType alertType)
    {
        await CheckPolicyAsync(GetPolicyName);
        var entity = await _repository.GetCacheAsync(clientId, alertType);
        return await MapToGetListOutputDtoAsync(entity);
    }

    public virtual async Task SetCacheAsync(Guid clientId, ElectricAlertType alertType, CreateUpdateElectricAlertRecordDto input)
    {
        await CheckPolicyAsync(GetPolicyName);
        // The input is mapped to an entity before the repository stores it under the client and
        // alert-type key.
        var entity = ObjectMapper.Map<CreateUpdateElectricAlertRecordDto, ElectricAlertRecord>(input);
        await _repository.SetCacheAsync(clientId, alertType, entity);
    }

    public virtual async Task<ElectricAlertRecordCountDto> GetCountAsync()
    {
        await CheckGetListPolicyAsync();
        var today = DateTime.Today;
        // Steps back to the first day of the current month: on the 17th, AddDays(1 - 17) moves
        // back 16 days to the 1st.
        var month = today.AddDays(1 - today.Day);
        var query = await _repository.GetQueryableAsync();
        // Runs three separate count queries over the whole repository, with no view-alert
        // restriction.
        return new ElectricAlertRecordCountDto
        {
            Today = query.Where(x => x.BeginTime >= today).Count(),
            Month = query.Where(x => x.BeginTime >= month).Count(),
            All = query.Count()
        };
    }

    public virtual async Task<int> GetAlertCountAsync()
    {
        await CheckGetListPolicyAsync();
        var query = await _repository.GetQueryableAsync();
        return query.Count();
    }
}
