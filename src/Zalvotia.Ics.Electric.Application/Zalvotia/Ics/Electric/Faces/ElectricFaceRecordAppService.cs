/*
 * Serves electric face records as a read-only ABP application service and adds two write and list
 * paths of its own. Paged lists can be narrowed by device number and employee code. CreateAsync
 * looks up the client bound to the face device, copies its name onto the input and stores the
 * record under the current tenant. GetTodayListAsync reads from the general face record store
 * instead, keeping only records from clients whose face IDs the electric client repository
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Zalvotia.Ics.Face.Records;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Electric.Faces;

public class ElectricFaceRecordAppService : ReadOnlyAppService<
    ElectricFaceRecord,
    ElectricFaceRecordDto,
    Guid,
    ElectricFaceRecordPagedAndSortedResultRequestDto>, IElectricFaceRecordAppService
{
    private readonly IElectricFaceRecordRepository _repository;
    private readonly IElectricClientRepository _electricClientRepository;
    private readonly IFaceRecordRepository _faceRecordRepository;

    /// <inheritdoc />
    protected override string GetPolicyName { get; set; } = "Electric.ElectricFaceRecord";

    /// <inheritdoc />
    protected override string GetListPolicyName { get; set; } = "Electric.ElectricFaceRecord";

    /// <inheritdoc />
    public ElectricFaceRecordAppService(IElectricFaceRecordRepository repository,
        IElectricClientRepository electricClientRepository, IFaceRecordRepository faceRecordRepository)
        : base(repository)
    {
        _repository = repository;
        _electricClientRepository = electricClientRepository;
        _faceRecordRepository = faceRecordRepository;
    }

    /// <inheritdoc />
    protected override async Task<IQueryable<ElectricFaceRecord>> CreateFilteredQueryAsync(
        ElectricFaceRecordPagedAndSortedResultRequestDto input)
    {
        // Each WhereIf skips its filter when the value is null or empty, so the filters are
        // combined with AND. For example, DeviceNo "" with EmployeeCode "E1" filters by employee
        // only.
        return (await base.CreateFilteredQueryAsync(input))
            .WhereIf(!string.IsNullOrEmpty(input.DeviceNo), x => x.DeviceNo == input.DeviceNo)
            .WhereIf(!string.IsNullOrEmpty(input.EmployeeCode), x => x.EmployeeCode == input.EmployeeCode);
    }

    /// <inheritdoc />
    public async Task<ElectricFaceRecordDto> CreateAsync(CreateUpdateElectricFaceRecordDto input)
    {
        //赋值客户名称
        var electricClient = await _electricClientRepository.GetByFaceDeviceNoAsync(input.DeviceNo);
        // The name is set on the input before mapping, so it replaces any client name the caller
        // sent and is carried into the entity.
        input.ClientName = electricClient.Name;

        var entity = ObjectMapper.Map<CreateUpdateElectricFaceRecordDto, ElectricFaceRecord>(input);

        // The tenant is set explicitly from the current context, so the stored row belongs to
        // whichever tenant is active for the request.
        entity.TenantId = CurrentTenant.Id;

        entity = await _repository.InsertAsync(entity);

        return await MapToGetListOutputDtoAsync(entity);
    }

    /// <inheritdoc />
    public async Task<List<ElectricFaceRecordDto>> GetAllListAsync(DateTime beginTime, DateTime endTime)
    {
        // This method does not go through the base GetListAsync, so the list permission is checked
        // here before any query runs.
        await CheckGetListPolicyAsync();
        var list = await _repository.GetAllListAsync(beginTime, endTime);

        return await MapToGetListOutputDtosAsync(list);
    }

    /// <inheritdoc />
    public async Task<List<ElectricFaceRecordDto>> GetTodayListAsync()
    {
        await CheckGetListPolicyAsync();
        var faceIds = await _electricClientRepository.GetAllFaceIdAsync();
        //不存在人脸设备Id，则返回null；
        if (faceIds == null)
        {
            // A null result returns null rather than an empty list. An empty collection still
            // queries the store and yields an empty list.
            return null;
        }


        var beginTime = DateTime.Today;
        // The window is half-open, covering server-local midnight up to the next midnight. A
        // record at exactly the next midnight is left out.
        var endTime = beginTime.AddDays(1);

        var query = (await _faceRecordRepository.GetQueryableAsync())
            .Where(x => faceIds.Contains(x.ClientId) && x.RecordTime >= beginTime && x.RecordTime < endTime)
            .OrderByDescending(x => x.RecordTime);

        var data = await _faceRecordRepository.AsyncExecuter.ToListAsync(query);

        // The result is projected by hand from face records, so each Id is a face record's Id.
        return data.Select(item => new ElectricFaceRecordDto
        {
            Id = item.Id,
            RecordTime = item.RecordTime,
            DeviceNo = item.DeviceNo,
            ClientName = item.ClientName,
            EmployeeCode = item.EmployeeCode,
            EmployeeName = item.EmployeeName,
            FaceImageUrl = item.FaceImageUrl,
            SrcImageUrl = item.SrcImageUrl
        }).ToList();
    }
}
