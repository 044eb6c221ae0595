/*
 * Declares the AutoMapper mappings for this module's records, current data, clients, face
 * employees, face records and alert settings and records. Each entity maps to its read DTO, and
 * each create/update DTO maps back to its entity. ElectricRecord and ElectricClient also map to
 * event transfer objects. The module registers this profile with validation, so a member that
 * stays unmapped fails at startup rather than at call time.
 */
using AutoMapper;
using Zalvotia.Ics.Electric.Alerts;
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.Clients;
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.Clients.Etos;
using Zalvotia.Ics.Electric.Electrics;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Faces;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Zalvotia.Ics.Electric.Records;
using Zalvotia.Ics.Electric.Records.Etos;

namespace Zalvotia.Ics.Electric;

public class ElectricApplicationAutoMapperProfile : Profile
{
    public ElectricApplicationAutoMapperProfile()
    {
        // ClientName is ignored, so the mapped DTO leaves it at its default. The same holds for
        // the other ClientName and FaceName ignores below.
        CreateMap<ElectricRecord, ElectricRecordDto>().ForMember(dest => dest.ClientName, options => { options.Ignore(); });
        CreateMap<ElectricClientRecord, ElectricRecordDto>().ForMember(dest => dest.ClientName, options => { options.Ignore(); });
        // TenantId is ignored, so the event object keeps its default tenant value.
        CreateMap<ElectricRecord, ElectricRecordEto>().ForMember(x => x.TenantId, options => { options.Ignore(); });
        // MemberList.Source makes validation check that every member of the input DTO lands
        // somewhere on the entity, rather than requiring every entity member to be filled.
        CreateMap<CreateUpdateElectricRecordDto, ElectricRecord>(MemberList.Source);

        CreateMap<ElectricCurrentData, ElectricCurrentDataDto>().ForMember(dest => dest.ClientName, options => { options.Ignore(); });


        CreateMap<ElectricClient, ElectricClientDto>().ForMember(x => x.FaceName, options => { options.Ignore(); });
        // ElectricClientEto is the payload type that the module's distributed entity event mapping
        // uses.
        CreateMap<ElectricClient, ElectricClientEto>();
        CreateMap<CreateUpdateElectricClientDto, ElectricClient>(MemberList.Source);
        CreateMap<ElectricFaceEmployee, ElectricFaceEmployeeDto>();
        CreateMap<CreateUpdateElectricFaceEmployeeDto, ElectricFaceEmployee>(MemberList.Source);

        CreateMap<ElectricFaceRecord, ElectricFaceRecordDto>();
        CreateMap<CreateUpdateElectricFaceRecordDto, ElectricFaceRecord>(MemberList.Source);


        CreateMap<ElectricAlertSetting, ElectricAlertSettingDto>();
        CreateMap<CreateUpdateElectricAlertSettingDto, ElectricAlertSetting>(MemberList.Source);

        CreateMap<ElectricAlertRecord, ElectricAlertRecordDto>()
              .ForMember(dest => dest.ClientName, options => { options.Ignore(); }); // 忽略不映射的字段
        CreateMap<CreateUpdateElectricAlertRecordDto, ElectricAlertRecord>(MemberList.Source);

    }
}
