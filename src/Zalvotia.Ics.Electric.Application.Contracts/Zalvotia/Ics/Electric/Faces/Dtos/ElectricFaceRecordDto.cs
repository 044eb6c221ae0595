/*
 * Output for a face record: the same fields as the create and update input, plus the Guid Id from
 * EntityDto.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class ElectricFaceRecordDto : EntityDto<Guid>
{
    public string DeviceNo { get; set; }
    public string ClientName { get; set; }
    public string EmployeeCode { get; set; }
    public string EmployeeName { get; set; }
    public DateTime RecordTime { get; set; }
    public string FaceImageUrl { get; set; }
    public string SrcImageUrl { get; set; }
}
