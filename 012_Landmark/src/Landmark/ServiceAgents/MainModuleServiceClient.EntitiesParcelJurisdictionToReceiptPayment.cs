
namespace Landmark.ServiceAgents
{
public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
    public System.Threading.Tasks.Task DeleteEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityOverrideAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetAllEntitiesParcelJurisdiction(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesParcelJurisdiction(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction>> GetAllEntitiesParcelJurisdictionAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesParcelJurisdictionAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ParcelJurisdiction GetByIdParcelJurisdiction(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdParcelJurisdiction(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetByIdParcelJurisdictionAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdParcelJurisdictionAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ParcelJurisdiction ChangeEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityParcelJurisdiction(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> ChangeEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityParcelJurisdictionAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ParcelJurisdiction AddEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        return base.Channel.AddEntityParcelJurisdiction(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> AddEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        return base.Channel.AddEntityParcelJurisdictionAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        base.Channel.DeleteEntityParcelJurisdiction(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityParcelJurisdictionAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PaymentType> GetAllEntitiesPaymentType(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesPaymentType(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PaymentType>> GetAllEntitiesPaymentTypeAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesPaymentTypeAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PaymentType GetByIdPaymentType(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdPaymentType(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> GetByIdPaymentTypeAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdPaymentTypeAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PaymentType ChangeEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityPaymentType(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> ChangeEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityPaymentTypeAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PaymentType AddEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        return base.Channel.AddEntityPaymentType(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> AddEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        return base.Channel.AddEntityPaymentTypeAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        base.Channel.DeleteEntityPaymentType(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityPaymentTypeAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PrintHistory> GetAllEntitiesPrintHistory(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesPrintHistory(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PrintHistory>> GetAllEntitiesPrintHistoryAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesPrintHistoryAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PrintHistory GetByIdPrintHistory(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdPrintHistory(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> GetByIdPrintHistoryAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdPrintHistoryAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PrintHistory ChangeEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityPrintHistory(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> ChangeEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityPrintHistoryAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.PrintHistory AddEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        return base.Channel.AddEntityPrintHistory(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> AddEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        return base.Channel.AddEntityPrintHistoryAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        base.Channel.DeleteEntityPrintHistory(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityPrintHistoryAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ProjectAccount> GetAllEntitiesProjectAccount(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesProjectAccount(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ProjectAccount>> GetAllEntitiesProjectAccountAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesProjectAccountAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ProjectAccount GetByIdProjectAccount(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdProjectAccount(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> GetByIdProjectAccountAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdProjectAccountAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ProjectAccount ChangeEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityProjectAccount(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> ChangeEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityProjectAccountAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ProjectAccount AddEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        return base.Channel.AddEntityProjectAccount(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> AddEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        return base.Channel.AddEntityProjectAccountAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        base.Channel.DeleteEntityProjectAccount(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityProjectAccountAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> GetAllEntitiesQuery(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQuery(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query>> GetAllEntitiesQueryAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQueryAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Query GetByIdQuery(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQuery(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> GetByIdQueryAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQueryAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Query ChangeEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQuery(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> ChangeEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQueryAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Query AddEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        return base.Channel.AddEntityQuery(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> AddEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        return base.Channel.AddEntityQueryAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        base.Channel.DeleteEntityQuery(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityQueryAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.QueryParameter> GetAllEntitiesQueryParameter(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQueryParameter(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.QueryParameter>> GetAllEntitiesQueryParameterAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQueryParameterAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.QueryParameter GetByIdQueryParameter(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQueryParameter(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> GetByIdQueryParameterAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQueryParameterAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.QueryParameter ChangeEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQueryParameter(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> ChangeEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQueryParameterAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.QueryParameter AddEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        return base.Channel.AddEntityQueryParameter(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> AddEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        return base.Channel.AddEntityQueryParameterAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        base.Channel.DeleteEntityQueryParameter(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityQueryParameterAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetAllEntitiesQueue(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQueue(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetAllEntitiesQueueAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesQueueAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Queue GetByIdQueue(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQueue(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetByIdQueueAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdQueueAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Queue ChangeEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQueue(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> ChangeEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityQueueAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Queue AddEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        return base.Channel.AddEntityQueue(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> AddEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        return base.Channel.AddEntityQueueAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        base.Channel.DeleteEntityQueue(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityQueueAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Rate> GetAllEntitiesRate(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesRate(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Rate>> GetAllEntitiesRateAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesRateAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Rate GetByIdRate(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdRate(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> GetByIdRateAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdRateAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Rate ChangeEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityRate(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> ChangeEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityRateAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Rate AddEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        return base.Channel.AddEntityRate(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> AddEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        return base.Channel.AddEntityRateAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        base.Channel.DeleteEntityRate(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityRateAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Receipt> GetAllEntitiesReceipt(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceipt(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Receipt>> GetAllEntitiesReceiptAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Receipt GetByIdReceipt(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceipt(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> GetByIdReceiptAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Receipt ChangeEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceipt(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> ChangeEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.Receipt AddEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceipt(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> AddEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        base.Channel.DeleteEntityReceipt(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityReceiptAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptGL> GetAllEntitiesReceiptGL(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptGL(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptGL>> GetAllEntitiesReceiptGLAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptGLAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptGL GetByIdReceiptGL(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptGL(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> GetByIdReceiptGLAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptGLAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptGL ChangeEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptGL(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> ChangeEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptGLAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptGL AddEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptGL(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> AddEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptGLAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        base.Channel.DeleteEntityReceiptGL(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityReceiptGLAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptOrder> GetAllEntitiesReceiptOrder(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptOrder(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptOrder>> GetAllEntitiesReceiptOrderAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptOrderAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptOrder GetByIdReceiptOrder(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptOrder(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> GetByIdReceiptOrderAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptOrderAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptOrder ChangeEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptOrder(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> ChangeEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptOrderAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptOrder AddEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptOrder(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> AddEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptOrderAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        base.Channel.DeleteEntityReceiptOrder(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task DeleteEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityReceiptOrderAsync(entity, securityToken, userName);
    }
    
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetAllEntitiesReceiptPayment(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptPayment(securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetAllEntitiesReceiptPaymentAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesReceiptPaymentAsync(securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptPayment GetByIdReceiptPayment(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptPayment(Id, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetByIdReceiptPaymentAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdReceiptPaymentAsync(Id, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptPayment ChangeEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptPayment(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> ChangeEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityReceiptPaymentAsync(entity, securityToken, userName);
    }
    
    public Landmark.Domain.MainModule.Entities.ReceiptPayment AddEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptPayment(entity, securityToken, userName);
    }
    
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> AddEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName) {
        return base.Channel.AddEntityReceiptPaymentAsync(entity, securityToken, userName);
    }
    
    public void DeleteEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName) {
        base.Channel.DeleteEntityReceiptPayment(entity, securityToken, userName);
    }
}
}
