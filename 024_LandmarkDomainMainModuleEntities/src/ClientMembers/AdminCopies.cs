namespace Landmark.Domain.MainModule.Entities
{
    // Members the client's administration screens call (add, duplicate a row), in the pattern of the entities that
    // have them (ParcelJurisdiction, Setting, AgentContact): CreateNew gives an empty entity, CopyWithoutIDs a copy
    // through the DTO mapping whose Id is 0, so saving it adds a new row.

    public partial class Endorsement
    {
        public static Endorsement CreateNew() { return new Endorsement(); }

        public Endorsement CopyWithoutIDs() { var copy = EndorsementDTO.GetDomainEntityFromDTO(EndorsementDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class JurisdictionRate
    {
        public static JurisdictionRate CreateNew() { return new JurisdictionRate(); }

        public JurisdictionRate CopyWithoutIDs() { var copy = JurisdictionRateDTO.GetDomainEntityFromDTO(JurisdictionRateDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class WebUser
    {
        public static WebUser CreateNew() { return new WebUser(); }

        /// <summary>Set on a web user the screen has just added, so a duplicate-email failure removes it.</summary>
        public bool NewlyAdded { get; set; }

        public WebUser CopyWithoutIDs() { var copy = WebUserDTO.GetDomainEntityFromDTO(WebUserDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class RefundApprovalLevel
    {
        public RefundApprovalLevel CopyWithoutIDs() { var copy = RefundApprovalLevelDTO.GetDomainEntityFromDTO(RefundApprovalLevelDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class Schedule
    {
        public Schedule CopyWithoutIDs() { var copy = ScheduleDTO.GetDomainEntityFromDTO(ScheduleDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class SourceCode
    {
        public SourceCode CopyWithoutIDs() { var copy = SourceCodeDTO.GetDomainEntityFromDTO(SourceCodeDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }

    public partial class User
    {
        public User CopyWithoutIDs() { var copy = UserDTO.GetDomainEntityFromDTO(UserDTO.GetDTOFromDomainEntity(this)); copy.Id = 0; return copy; }
    }
}
