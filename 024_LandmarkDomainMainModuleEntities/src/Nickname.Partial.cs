/*
 * Adds copy and display helpers to Nickname; a copy round-trips through NicknameDTO, and the
 * ID-free copy then resets its key to zero.
 */
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class Nickname
    {
        public Nickname CopyWithoutIDs()
        {
            var newNickname = Copy();
            newNickname.Id = 0;
            return newNickname;
        }

        public Nickname Copy()
        {
            return NicknameDTO.GetDomainEntityFromDTO(NicknameDTO.GetDTOFromDomainEntity(this));
        }

        public override string ToString()
        {
            // A null Name or Nickname1 shows as empty text, so "Ann" and null give "Ann - ".
            return Name + " - " + Nickname1;
        }
    }

}
