/*
 * Alert entity keyed by Guid that records a client's alert of one type and level starting at
 * BeginTime. Its other fields record whether it was closed, by whom, when, and with what note.
 */
using Zalvotia.Ics.Electric.Enums;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Electric.Alerts;

public class ElectricAlertRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }
    public ElectricAlertType AlertType { get; set; }
    public int AlertLevel { get; set; }
    public DateTime BeginTime { get; set; }
    public bool IsClosed { get; set; }
    public Guid? CloserId { get; set; }
    public string CloserName { get; set; }
    public DateTime? CloseTime { get; set; }
    public string CloseContent { get; set; }
}
