using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.FeeManagementService
{
    /// <summary>
    /// Maintenance of the fee table; each change is committed at once.
    /// </summary>
    public class FeeManagementService : IFeeManagementService
    {
        private readonly IFeeRepository _feeRepository;

        public FeeManagementService(IFeeRepository feeRepository)
        {
            _feeRepository = feeRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _feeRepository.InitConnection(connection);
        }

        public List<Fee> GetAllFees()
        {
            return _feeRepository.GetAll().ToList();
        }

        public void ChangeFee(Fee entity)
        {
            _feeRepository.Modify(entity);
            _feeRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public void AddFee(Fee entity)
        {
            _feeRepository.Add(entity);
            _feeRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public void DeleteFee(Fee entity)
        {
            _feeRepository.Remove(entity);
            _feeRepository.UnitOfWork.CommitAndRefreshChanges();
        }
    }
}
