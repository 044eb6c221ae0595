/*
 * Provides create, read, update, delete and list operations for electric client entities on top of
 * ABP's CrudAppService, with a permission policy name set for each operation. The list mapping is
 * overridden to fill each DTO's face name and device number: it loads the face clients once, lets
 * the base class map the entities, then matches each DTO's FaceId in memory. GetAllListAsync
 * checks the list policy, reads every entity without paging and passes them through that same
 * mapping.
 */
using Zalvotia.Ics.Electric.Clients.Dtos;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Electric.Clients
{
    /// <summary>
    /// 电客户端应用程序
    /// </summary>
    public class ElectricClientAppService : CrudAppService<
                             ElectricClient,  
                             ElectricClientDto, 
                             Guid,
                             PagedAndSortedResultRequestDto,
                             CreateUpdateElectricClientDto>, 
                             IElectricClientAppService
    {

        /// <summary>
        /// Typed repository kept next to the base class's so GetAllListAsync can read all rows
        /// without a paged request.
        /// </summary>
        private readonly IElectricClientRepository _repository;
        private readonly IFaceClientAppService _faceClientAppService;
        /// <summary>
        /// Policy name for get operation
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Electric.ElectricClient";
        /// <summary>
        /// Policy name for get list operation
        /// </summary>
        protected override string GetListPolicyName { get; set; } = "Electric.ElectricClient";
        /// <summary>
        /// Policy name for create operation
        /// </summary>
        protected override string CreatePolicyName { get; set; } = "Electric.ElectricClient.Create";
        /// <summary>
        /// Policy name for update operation
        /// </summary>
        protected override string UpdatePolicyName { get; set; } = "Electric.ElectricClient.Update";
        /// <summary>
        /// Policy name for delete operation
        /// </summary>
        protected override string DeletePolicyName { get; set; } = "Electric.ElectricClient.Delete";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="faceClientAppService"></param>
        public ElectricClientAppService(IElectricClientRepository repository, IFaceClientAppService faceClientAppService) : base(repository)
        {
            _repository = repository;
            _faceClientAppService = faceClientAppService;
        }
        /// <summary>
        /// 重写获取列表方法，增加人脸设备信息映射
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        protected override async Task<List<ElectricClientDto>> MapToGetListOutputDtosAsync(List<ElectricClient> entities)
        {
            // 1. 一次性获取所有人脸数据
            var faces = await  _faceClientAppService.GetAllListAsync(null);

            // 2. 调用父类的默认映射方法，此时 faceName 是 null
            var dtos = await base.MapToGetListOutputDtosAsync(entities);

            // 3. 遍历 DTO 列表，在内存中进行关联匹配
            foreach (var dto in dtos)
            {
                // DTOs without a face link are skipped, and an empty face result avoids a
                // pointless search.
                if (dto.FaceId.HasValue && faces.Items.Count > 0)
                {
                    // Linear search per DTO, so 50 clients against 200 faces cost up to 10,000
                    // comparisons; a FaceId with no match leaves FaceName and FaceDeviceNo as the
                    // base mapping left them.
                    var face = faces.Items.FirstOrDefault(x => x.Id == dto.FaceId);
                    if (face != null)
                    {
                        dto.FaceName = face.Name;
                        dto.FaceDeviceNo = face.DeviceNo;
                    }
                }
            }

            return dtos;
        }
        /// <summary>
        /// 获取所有不带分页的列表
        /// </summary>
        /// <returns></returns>
        public virtual async Task<List<ElectricClientDto>> GetAllListAsync()
        {
            // The policy check runs before the query, so a caller without permission causes no
            // repository read.
            await CheckGetListPolicyAsync();

            // No filter, sort or paging is applied, so the result size equals the table size.
            var entities = await _repository.GetListAsync();
            return await MapToGetListOutputDtosAsync(entities);
        }


    }
}
