/*
 * Input naming the employee id for a face employee.
 */
namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class CreateUpdateElectricFaceEmployeeDto
{
    public Guid EmployeeId { get; set; }
}
