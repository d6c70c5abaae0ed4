/*
 * Builds C# and T-SQL text for a fixed list of entity classes and writes it to ten text files.
 * Generate takes the names from GetClassNames, sorts them, and for each name adds the output of
 * every template method to its own accumulator string, so each file holds one block per class in
 * name order. The C# templates produce WCF contract declarations, service methods that resolve an
 * entity service on each call, and TEntity type-dispatch blocks. The SQL templates produce views
 * and identity reseeds, and both go through GetTableNameFromClassName, the one place where a table
 * name can differ from its class name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dalvaza.ServiceAgents
{
    /// <summary>
    /// Has no fields, so each template's output depends only on its argument, and the templates can
    /// be called in any order.
    /// </summary>
    public static class CRUDGenerator
    {
        #region public static methods

        public static string GetClassTemplateForReSeed(string className)
        {
            string resultString = string.Empty;

            resultString += "SET @MaxID=(SELECT MAX(ID) FROM [" + GetTableNameFromClassName(className) + "] WITH (NOLOCK))\r\n";
            // MAX over an empty table gives NULL, and DBCC CHECKIDENT needs a number, so an empty
            // table is reseeded to 1.
            resultString += "if (@MaxID is null)  begin  set @maxid=1 end  \r\n";
            resultString += "DBCC CHECKIDENT ('" + GetTableNameFromClassName(className) + "',RESEED,@MaxID)\r\n";
            resultString += "\r\n";

            return resultString;
        }

        /// <summary>
        /// Produces the contract side for one class: five operation declarations inside a #region
        /// named after the class. Each OperationContract has an explicit Name made from the
        /// operation and the class, for example GetAllEntitiesBook for "Book", so the operation
        /// names stay distinct across classes even though all classes share the same five shapes.
        /// </summary>
        public static string GetClassTemplateForInterface(string className)
        {
            string resultString = string.Empty;

            // ****************************************************
            resultString += "#region " + className + "\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "[OperationContract(Name = \"GetAllEntities" + className + "\")]\r\n";
            // Declaring ServiceError as the fault type lets clients receive the fault thrown by
            // the matching method from GetClassTemplateForClass as FaultException<ServiceError>.
            resultString += "[FaultContract(typeof(ServiceError))]\r\n";
            resultString += "List<" + className + "> GetAllEntities" + className + "();\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "[OperationContract(Name = \"GetById" + className + "\")]\r\n";
            resultString += "[FaultContract(typeof(ServiceError))]\r\n";
            resultString += className + " GetById" + className + "(long Id);\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "[OperationContract(Name = \"ChangeEntity" + className + "\")]\r\n";
            resultString += "[FaultContract(typeof(ServiceError))]\r\n";
            resultString += "void ChangeEntity" + className + "(" + className + " entity);\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "[OperationContract(Name = \"AddEntity" + className + "\")]\r\n";
            resultString += "[FaultContract(typeof(ServiceError))]\r\n";
            resultString += "void AddEntity" + className + "(" + className + " entity);\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "[OperationContract(Name = \"DeleteEntity" + className + "\")]\r\n";
            resultString += "[FaultContract(typeof(ServiceError))]\r\n";
            resultString += "void DeleteEntity" + className + "(" + className + " entity);\r\n";
            resultString += "\r\n";

            resultString += "#endregion\r\n";

            // ****************************************************
            return resultString;
        }
        /// <summary>
        /// Produces the implementations of the five operations, with the same names and signatures
        /// as GetClassTemplateForInterface so the two outputs fit together. Every body follows one
        /// pattern: resolve the entity service, call InitConnection, forward to the matching
        /// service method, and turn any exception into a ServiceError fault. The emitted code
        /// expects a _connection field in the class it is placed in.
        /// </summary>
        public static string GetClassTemplateForClass(string className)
        {
            string resultString = string.Empty;

            // ****************************************************
            resultString += "#region " + className + "\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "public List<" + className + "> GetAllEntities" + className + "()\r\n";
            resultString += "{\r\n";
            resultString += "    try\r\n";
            resultString += "    {\r\n";
            // The service is resolved again on every call, keyed by _connection.ConnectionKey, so
            // the implementation registered under that key is the one that runs.
            resultString += "        IEntityApplicationService<" + className + "> svc = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<" + className + ">>(_connection.ConnectionKey);\r\n";
            // InitConnection has to come before the data call; with the two lines swapped,
            // GetAllEntities would run on a service that has not yet been given _connection.
            resultString += "        svc.InitConnection(_connection);\r\n";
            resultString += "        return svc.GetAllEntities();\r\n";
            resultString += "    }\r\n";
            resultString += "    catch (Exception exp)\r\n";
            resultString += "    {\r\n";
            // Only the exception's message goes into the fault, as the client's FaultReason; its
            // type and stack trace stay on the server.
            resultString += "        ServiceError ErrLog = new ServiceError() { ErrorMessage = exp.Message };\r\n";
            resultString += "        FaultException<ServiceError> fe = new FaultException<ServiceError >(ErrLog, new FaultReason(ErrLog.ErrorMessage));\r\n";
            // Throwing FaultException with a declared detail type sends a typed fault across the
            // service boundary instead of the generic fault WCF sends for other exceptions.
            resultString += "        throw fe;\r\n";
            resultString += "    }\r\n";
            resultString += "}\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "public " + className + " GetById" + className + "(long Id)\r\n";
            resultString += "{\r\n";
            resultString += "    try\r\n";
            resultString += "    {\r\n";
            resultString += "        IEntityApplicationService<" + className + "> svc = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<" + className + ">>(_connection.ConnectionKey);\r\n";
            resultString += "        svc.InitConnection(_connection);\r\n";
            // Id goes straight to the service; the result for an ID with no row is decided there,
            // not here.
            resultString += "        return svc.GetById(Id);\r\n";
            resultString += "    }\r\n";
            resultString += "    catch (Exception exp)\r\n";
            resultString += "    {\r\n";
            resultString += "        ServiceError ErrLog = new ServiceError() { ErrorMessage = exp.Message };\r\n";
            resultString += "        FaultException<ServiceError> fe = new FaultException<ServiceError >(ErrLog, new FaultReason(ErrLog.ErrorMessage));\r\n";
            resultString += "        throw fe;\r\n";
            resultString += "    }\r\n";
            resultString += "}\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "public void ChangeEntity" + className + "(" + className + " entity)\r\n";
            resultString += "{\r\n";
            resultString += "    try\r\n";
            resultString += "    {\r\n";
            resultString += "        IEntityApplicationService<" + className + "> svc = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<" + className + ">>(_connection.ConnectionKey);\r\n";
            resultString += "        svc.InitConnection(_connection);\r\n";
            resultString += "        svc.ChangeEntity(entity);\r\n";
            resultString += "    }\r\n";
            resultString += "    catch (Exception exp)\r\n";
            resultString += "    {\r\n";
            resultString += "        ServiceError ErrLog = new ServiceError() { ErrorMessage = exp.Message };\r\n";
            resultString += "        FaultException<ServiceError> fe = new FaultException<ServiceError >(ErrLog, new FaultReason(ErrLog.ErrorMessage));\r\n";
            resultString += "        throw fe;\r\n";
            resultString += "    }\r\n";
            resultString += "}\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "public void AddEntity" + className + "(" + className + " entity)\r\n";
            resultString += "{\r\n";
            resultString += "    try\r\n";
            resultString += "    {\r\n";
            resultString += "        IEntityApplicationService<" + className + "> svc = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<" + className + ">>(_connection.ConnectionKey);\r\n";
            resultString += "        svc.InitConnection(_connection);\r\n";
            resultString += "        svc.AddEntity(entity);\r\n";
            resultString += "    }\r\n";
            resultString += "    catch (Exception exp)\r\n";
            resultString += "    {\r\n";
            resultString += "        ServiceError ErrLog = new ServiceError() { ErrorMessage = exp.Message };\r\n";
            resultString += "        FaultException<ServiceError> fe = new FaultException<ServiceError >(ErrLog, new FaultReason(ErrLog.ErrorMessage));\r\n";
            resultString += "        throw fe;\r\n";
            resultString += "    }\r\n";
            resultString += "}\r\n";
            resultString += "\r\n";

            // ****************************************************
            resultString += "public void DeleteEntity" + className + "(" + className + " entity)\r\n";
            resultString += "{\r\n";
            resultString += "    try\r\n";
            resultString += "    {\r\n";
            resultString += "        IEntityApplicationService<" + className + "> svc = IoCFactory.Instance.CurrentContainer.Resolve<IEntityApplicationService<" + className + ">>(_connection.ConnectionKey);\r\n";
            resultString += "        svc.InitConnection(_connection);\r\n";
            resultString += "        svc.DeleteEntity(entity);\r\n";
            resultString += "    }\r\n";
            resultString += "    catch (Exception exp)\r\n";
            resultString += "    {\r\n";
            resultString += "        ServiceError ErrLog = new ServiceError() { ErrorMessage = exp.Message };\r\n";
            resultString += "        FaultException<ServiceError> fe = new FaultException<ServiceError >(ErrLog, new FaultReason(ErrLog.ErrorMessage));\r\n";
            resultString += "        throw fe;\r\n";
            resultString += "    }\r\n";
            resultString += "}\r\n";
            resultString += "\r\n";

            resultString += "#endregion\r\n";

            // ****************************************************
            return resultString;
        }

        /// <summary>
        /// Produces one TEntity dispatch block for a generic get-all method. The block expects svc,
        /// obj and items to be declared in the surrounding method. Generate joins the blocks as
        /// separate if statements, and GetClassNames removes duplicate names, so at most one block
        /// matches a given TEntity.
        /// </summary>
        public static string GetClassTemplateForMappingAll(string className)
        {
            string res = string.Empty;

            res += "if (typeof(TEntity) == typeof(" + className + ") )\r\n";
            res += "{\r\n";
            res += "    List<" + className + "> coll = svc.GetAllEntities" + className + "();\r\n";
            res += "    foreach (" + className + " item in coll)\r\n";
            res += "    {\r\n";
            // C# does not allow a direct cast from a concrete class to the type parameter TEntity,
            // so the cast goes through object; it succeeds because the typeof check has already
            // matched.
            res += "        obj = (TEntity)(object)item;\r\n";
            res += "        items.Add( obj  );\r\n";
            res += "    }\r\n";
            res += "}\r\n";

            return res;
        }

        /// <summary>
        /// Same dispatch for a lookup by ID, expecting svc, obj and Id in scope; if no block
        /// matches, obj keeps the value the surrounding method gave it.
        /// </summary>
        public static string GetClassTemplateForMappingID(string className)
        {
            string res = string.Empty;

            res += "if (typeof(TEntity) == typeof(" + className + "))\r\n";
            res += "{\r\n";
            res += "\r\n";
            res += "    " + className + " item = svc.GetById" + className + "(Id);\r\n";
            res += "\r\n";
            res += "    obj = (TEntity)(object)item;\r\n";
            res += "\r\n";
            res += "}\r\n";

            return res;
        }

        /// <summary>
        /// Dispatch for add: casts the generic entity back to the class through object, the reverse
        /// of the get-all cast, and passes it to that class's AddEntity method.
        /// </summary>
        public static string GetClassTemplateForMappingAdd(string className)
        {
            string res = string.Empty;

            res += "if (typeof(TEntity) == typeof(" + className + "))\r\n";
            res += "{\r\n";
            res += "    svc.AddEntity" + className + "((" + className + ")(object)entity);\r\n";
            res += "}\r\n";

            return res;
        }

        public static string GetClassTemplateForMappingChange(string className)
        {
            string res = string.Empty;

            res += "if (typeof(TEntity) == typeof(" + className + "))\r\n";
            res += "{\r\n";
            res += "    svc.ChangeEntity" + className + "((" + className + ")(object)entity);\r\n";
            res += "}\r\n";

            return res;
        }

        public static string GetClassTemplateForMappingDelete(string className)
        {
            string res = string.Empty;

            res += "if (typeof(TEntity) == typeof(" + className + "))\r\n";
            res += "{\r\n";
            res += "    svc.DeleteEntity" + className + "((" + className + ")(object)entity);\r\n";
            res += "}\r\n";

            return res;
        }

        /// <summary>
        /// Matching trims and lowercases the input, so " AppVersion " gives Version and
        /// "OrderMiscellaneou" gives OrderMiscellaneous. Any other name is returned exactly as
        /// passed, untrimmed and with its case kept, so "Book" stays Book. A null className throws
        /// on Trim.
        /// </summary>
        public static string GetTableNameFromClassName(string className)
        {
            switch (className.Trim().ToLower())
            {
                case "appversion":
                    return "Version";
                case "ordermiscellaneou":
                    return "OrderMiscellaneous";
            }

            return className;
        }

        /// <summary>
        /// Produces a view that selects every column of one table and is named view_ plus the table
        /// name, for example view_Version for AppVersion. The alter flag chooses ALTER for an
        /// existing view and CREATE for a new one.
        /// </summary>
        public static string GetClassTemplateForViews(string className, bool alter)
        {
            string resultString = string.Empty;

            // ****************************************************
            resultString += (alter ? "ALTER" : "CREATE") + " VIEW  [view_" + GetTableNameFromClassName(className) + "]\r\n";
            resultString += "AS\r\n";
            resultString += "SELECT     *\r\n";
            resultString += "FROM         [" + GetTableNameFromClassName(className) + "] WITH (nolock)\r\n";
            // SQL Server requires CREATE VIEW and ALTER VIEW to be the first statement in a batch,
            // so without GO the next view in the file would fail; GO is read by tools such as
            // sqlcmd, not by the server.
            resultString += "GO\r\n";
            resultString += "\r\n";

            // ****************************************************
            return resultString;
        }

        /// <summary>
        /// The list is not kept sorted; Generate sorts it before use. A name added twice, as
        /// BackPostBatch is, is returned once.
        /// </summary>
        public static List<string> GetClassNames()
        {
            List<string> list = new List<string>();

            // Each name is used as the C# type name in every template and, through
            // GetTableNameFromClassName, as the table name, so a name added here adds a block to
            // all ten files.
            list.Add("Abbreviation");
            list.Add("Agent");
            list.Add("AlphaPage");
            list.Add("AppVersion");
            list.Add("Audit");
            list.Add("BackPostBatch");
            list.Add("Book");
            list.Add("Closeout");
            list.Add("Document");
            list.Add("DocumentFee");
            list.Add("DocumentFeeDisbursement");
            list.Add("DocumentGroup");
            list.Add("DocumentImage");
            list.Add("DocumentLegal");
            list.Add("DocumentName");
            list.Add("DocumentReference");
            list.Add("DocumentType");
            list.Add("DocumentTypeFee");
            list.Add("DocumentTypeField");
            list.Add("Endorsement");
            list.Add("BelmeTro");
            list.Add("Fee");
            list.Add("FeeDisbursement");
            list.Add("FraudAlert");
            list.Add("GLNumber");
            list.Add("LoginHistory");
            list.Add("LogInfo");
            list.Add("LookupList");
            list.Add("Order");
            list.Add("OrderMiscellaneou");
            list.Add("Override");
            list.Add("PaymentType");
            list.Add("Query");
            list.Add("QueryParameter");
            list.Add("Queue");
            list.Add("Receipt");
            list.Add("ReceiptGL");
            list.Add("ReceiptOrder");
            list.Add("ReceiptPayment");
            list.Add("Redact");
            list.Add("Right");
            list.Add("Role");
            list.Add("RoleRight");
            list.Add("Schedule");
            list.Add("ScheduleHistory");
            list.Add("SequenceNumber");
            list.Add("Setting");
            list.Add("SourceCode");
            list.Add("Suspense");
            list.Add("SuspenseCode");
            list.Add("User");
            list.Add("UserRole");
            list.Add("WorkStation");
            list.Add("ReceiptPaymentImage");
            list.Add("WebUser");
            list.Add("BackPostBatch");
            list.Add("Bin");

            // Distinct uses ordinal, case-sensitive string equality, so two names that differ only
            // in case would both be kept.
            return list.Distinct().ToList();
        }

        /// <summary>
        /// Builds all output before writing any of it, so an exception in a template leaves no file
        /// written. A failure during the writes leaves the files already written by this run in
        /// place, while the later files keep whatever an earlier run left.
        /// </summary>
        public static void Generate()
        {
            string resultStringInterface = string.Empty;
            string resultStringClass = string.Empty;
            string resultStringMappingAll = string.Empty;
            string resultStringMappingId = string.Empty;
            string resultStringMappingAdd = string.Empty;
            string resultStringMappingChanged = string.Empty;
            string resultStringMappingDeleted = string.Empty;
            string resultStringCreateViews = string.Empty;
            string resultStringAlterViews = string.Empty;
            // Every reseed block depends on this one DECLARE; the other accumulators start empty.
            string resultStringReSeed = "DECLARE @MaxID int\r\n\r\n";

            // ************************************************************
            List<string> items = GetClassNames();

            // Sorting by name keeps the output order stable however the list is arranged.
            foreach (string item in items.OrderBy(x => x))
            {
                resultStringInterface += GetClassTemplateForInterface(item) + "\r\n";
                resultStringClass += GetClassTemplateForClass(item) + "\r\n";
                resultStringMappingAll += GetClassTemplateForMappingAll(item) + "\r\n";
                resultStringMappingId += GetClassTemplateForMappingID(item) + "\r\n";
                resultStringMappingAdd += GetClassTemplateForMappingAdd(item) + "\r\n";
                resultStringMappingChanged += GetClassTemplateForMappingChange(item) + "\r\n";
                resultStringMappingDeleted += GetClassTemplateForMappingDelete(item) + "\r\n";
                resultStringCreateViews += GetClassTemplateForViews(item, false) + "\r\n";
                resultStringAlterViews += GetClassTemplateForViews(item, true) + "\r\n";
                resultStringReSeed += GetClassTemplateForReSeed(item) + "\r\n";
            }

            // ************************************************************
            WriteToFile(resultStringInterface, "interface");
            WriteToFile(resultStringClass, "class");
            WriteToFile(resultStringMappingAll, "mappingAll");
            WriteToFile(resultStringMappingId, "mappingId");
            WriteToFile(resultStringMappingAdd, "mappingAdd");
            WriteToFile(resultStringMappingChanged, "mappingChange");
            WriteToFile(resultStringMappingDeleted, "mappingDelete");
            WriteToFile(resultStringCreateViews, "createViews");
            WriteToFile(resultStringAlterViews, "alterViews");
            WriteToFile(resultStringReSeed, "reseed");
        }

        /// <summary>
        /// Writes to c:\Generator_ plus fileNamePart plus _code.txt, for example
        /// c:\Generator_reseed_code.txt, and replaces any file already there, so the process needs
        /// write access to the root of drive C.
        /// </summary>
        public static void WriteToFile(string data, string fileNamePart)
        {
            File.WriteAllText(@"c:\Generator_" + fileNamePart + "_code.txt", data);
        }
        #endregion
    }
}
