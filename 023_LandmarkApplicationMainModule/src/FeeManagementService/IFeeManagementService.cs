/*
 * Declares fee maintenance: list every Fee and add, change or delete one; none of the writes
 * returns a value.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.FeeManagementService
{
    public interface IFeeManagementService : IInitLandmarkConnection
    {
        List<Fee> GetAllFees();

        void ChangeFee(Fee entity);

        void AddFee(Fee entity);

        void DeleteFee(Fee entity);
    }
}
