/*
 * Fills endorsement stamp templates by replacing brace tokens such as {CFN} or {PAGECOUNT} with
 * values taken from an order, document, page image, receipt, payment, book, users, lookups and
 * settings. The full ReplaceStampVariables overload first replaces fixed tokens in a set order. It
 * then hands the text to NewStampFieldLogic, which repeatedly takes the next class.property field
 * from StampVariable, may point it at a related document, resolves it and splices the value back
 * in until no field is left. Lighter overloads handle document-only and receipt-only text, and the
 * Get*Stamp helpers find an endorsement by code, fill it and wrap it in an EndorsementStamp.
 * ReplaceQueueFields fills queue tokens, ReplaceFields evaluates bracketed script expressions, and
 * two static members hold state shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using System.Reflection;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Every member is static; apart from the two static members, each method works only on the
    /// template string it receives and returns the substituted copy.
    /// </summary>
    public class Stamps
    {
        /// <summary>
        /// Read only by the misc.loggedinuserid field in NewStampFieldLogic, where a value of zero
        /// or less leaves that field empty. Because it is static, one value is seen by every caller
        /// in the process, so it has to be set before stamping.
        /// </summary>
        public static long LoggedInUserId { get; set; }

        /// <summary>
        /// Caches the page number of the first image seen for a document, keyed by document id, so
        /// every transfer-page endorsement of that document can show the same page. It starts with
        /// key -1 and an empty page. Because it is static, the cached pair persists across calls
        /// and is shared by all callers.
        /// </summary>
        public static KeyValuePair<long, string> _kvpTransferPageFirstPageNumber = new KeyValuePair<long, string>(-1, "");

        /// <summary>
        /// Full substitution for one stamp. Fixed tokens are replaced in a set order, and each
        /// section is skipped when its source object is null; NewStampFieldLogic then resolves the
        /// remaining class.property fields. Order matters where two sources share a token: lookup
        /// values run first, then document return-mail fields, then order fields. The earliest
        /// source wins because its replacement removes the token. users must be non-null when the
        /// document has a recorder or a receipt is given, because LINQ FirstOrDefault and Where
        /// throw on a null source.
        /// </summary>
        public static string ReplaceStampVariables(string stamp, Order order, Document doc, DocumentImage docimg, Receipt receipt, List<Setting> settings, List<User> users, LookupListRetriever lookup, Book book, ReceiptPayment payment, List<UserPreference> userPrefs = null, bool allTransferPageEndorsementsShouldBePageOne = false)
        {
            // One retriever is built per call; it supplies every setting-driven label below and is
            // passed on to NewStampFieldLogic.
            var retriever = new Setting.Retriever(settings);
            Document parentDoc = null;
            Document childDoc = null;

            // With no image given, the document's image with the lowest ImageSequence is used, so
            // page tokens still resolve. A document without images leaves docimg null and skips
            // the whole page block.
            if (docimg == null && doc != null && doc.DocumentImages.Count > 0)
                docimg = doc.DocumentImages.OrderBy(t => t.ImageSequence).First();

            if (docimg != null)
            {
                string page;
                
				// When every transfer-page endorsement should show page one, the page comes from
				// the static cache, which is refreshed only when the document id changes. Example:
				// stamping images with page numbers 101, 102 and 103 of document 7 in turn caches
				// (7, "101") on the first call, and the next two calls also print 101. doc is
				// dereferenced here, so this flag needs a document.
				if( allTransferPageEndorsementsShouldBePageOne )
				{
					if( _kvpTransferPageFirstPageNumber.Key != doc.Id )
						_kvpTransferPageFirstPageNumber = new KeyValuePair<long, string>(doc.Id, docimg.PageNumber);
					
					page = _kvpTransferPageFirstPageNumber.Value;
				}
				else
				{
					page = docimg.PageNumber;
				}

                // String.Replace matches ordinally and with exact case, so {page} in a template is
                // left alone. A null replacement value removes the token, which is how absent
                // values disappear throughout this method.
                stamp = stamp.Replace("{PAGE}", page);
                stamp = stamp.Replace("{PAGESEQUENCE}", docimg.ImageSequence.ToString());

                // Without a real book number (empty or "0"), the position is shown as sequence of
                // count. Example: ImageSequence 2 with 5 normal images gives "2 OF 5". With book
                // number 1234 and page 56 it gives "BK: 1234  PG: 56", with two spaces before PG.
                if (docimg.BookNumber.IsEmpty() || docimg.BookNumber.NullSafeTrim() == "0")
                    stamp = stamp.Replace("{PASTPRESENTBOOKPAGE}", docimg.ImageSequence.ToString() + " OF " + doc.DocumentImagesCount(DocumentImageType.normal).ToString());
                else
                    stamp = stamp.Replace("{PASTPRESENTBOOKPAGE}", "BK: " + docimg.BookNumber.NullSafeTrim() + "  PG: " + docimg.PageNumber.NullSafeTrim());

                // An original-type image takes its BestCopyPossible flag from the normal image
                // with the same sequence, comparing type names case-insensitively. This writes to
                // the image object that was passed in, so the caller sees the changed flag.
                if (docimg.ImageType.NullSafeTrimToLower() == DocumentImageType.original.ToString().NullSafeTrimToLower())
                {
                    DocumentImage normalImage = null;

                    if (doc != null && doc.DocumentImages != null)
                        normalImage = doc.DocumentImages.FirstOrDefault(t => t.ImageType.NullSafeTrimToLower() == DocumentImageType.normal.ToString().NullSafeTrimToLower() && t.ImageSequence == docimg.ImageSequence);

                    if (normalImage != null)
                        docimg.BestCopyPossible = normalImage.BestCopyPossible.GetValueOrDefault();
                }

                // The best-copy notice text comes from settings; otherwise the token is blanked so
                // it never prints in raw form.
                if (docimg.BestCopyPossible.GetValueOrDefault())
                    stamp = stamp.Replace("{BESTCOPYPOSSIBLE}", retriever.StampBestCopyPossible.NullSafeTrim());
                else
                    stamp = stamp.Replace("{BESTCOPYPOSSIBLE}", "");
            }

            // Each endorsement lookup list becomes a token named after its ListName, and a null
            // ListValue blanks it. These run before the document and order tokens, so a lookup
            // whose name equals one of those tokens fills it first.
            if (lookup != null)
            {
                var values = lookup.GetEndorsementImageLookups();

                foreach (var lookuplist in values)
                    stamp = stamp.Replace("{" + lookuplist.ListName + "}", lookuplist.ListValue == null ? "" : lookuplist.ListValue);
            }

            // Position among normal images with deleted pages left out, computed by the document
            // from the image's sequence; a null sequence counts as 0. {PAGESEQUENCE} above does
            // not clash with this token because each match includes the closing brace.
            if (doc != null && docimg != null)
                stamp = stamp.Replace("{PAGESEQUENCE-NONDELETED}", doc.GetImagePositionAccountingForDeletedPages(DocumentImageType.normal, docimg.ImageSequence.GetValueOrDefault()).ToString());

            if (doc != null)
            {
                // {PARTIALCFN} is the clerk file number with its first four characters dropped;
                // for example, ABCD000123 gives 000123.
                if (doc.ClerkFileNumber != null && doc.ClerkFileNumber.Skip(4) != null)
                    stamp = stamp.Replace("{PARTIALCFN}", string.Join("", doc.ClerkFileNumber.Skip(4)));

                // When the document has no copy info, the null page range removes the token.
                stamp = stamp.Replace("{COPYINFOPAGERANGE}", doc.GetCopyInfo()?.PageRange);
                stamp = stamp.Replace("{PAGECOUNTTRANSFER}", doc.DocumentImagesCount(DocumentImageType.transferform).ToString());
                stamp = stamp.Replace("{PAGECOUNT}", doc.DocumentImagesCount(DocumentImageType.normal).ToString());
                stamp = stamp.Replace("{PAGECOUNT-NONDELETED}", doc.DocumentImagesCount(DocumentImageType.normal, true).ToString());
                stamp = stamp.Replace("{LASTPAGE}", doc.LastPageNumber);

                if (docimg != null)
                    stamp = stamp.Replace("{TRANSFERFORMPAGE}", doc.GetTransferTaxNumberBySeq(docimg.ImageSequence.GetValueOrDefault()));

                // {CFN} may be reformatted with the CFNEndorsementFormat setting as a .NET custom
                // numeric format, but only when the raw number parses as a long. Example: format
                // 000000000 and raw 12345 give 000012345, while a non-numeric CFN prints
                // unchanged. {CFNRAW} always keeps the raw value.
                var cfn = doc.ClerkFileNumber;

				if (!retriever.CFNEndorsementFormat.IsEmpty())
				{
					long cfnLong = 0;
					if (long.TryParse(cfn, out cfnLong))
					{
						cfn = string.Format("{0:" + retriever.CFNEndorsementFormat + "}", cfnLong);
					}
				}

                stamp = stamp.Replace("{CFN}", cfn);
                stamp = stamp.Replace("{CFNRAW}", doc.ClerkFileNumber);
                stamp = stamp.Replace("{BOOK}", doc.BookNumber);
                stamp = stamp.Replace("{BOOKTYPE}", doc.BookType);
                stamp = stamp.Replace("{RECORDDATETIME}", doc.RecordingDateTimeFormatted);
               	stamp = stamp.Replace("{RECORDDATETIME2}", doc.RecordingDateTimeWithSecondsFormatted);
               	stamp = stamp.Replace("{RECORDTIME}", doc.RecordingTimeFormatted);
               	stamp = stamp.Replace("{RECORDTIME2}", doc.RecordingTimeWithSecondsFormatted);
                stamp = stamp.Replace("{RECORDDATE}", doc.RecordingDateFormatted);
                stamp = stamp.Replace("{FILINGDATETIME}", doc.FilingingDateTimeFormatted);
                stamp = stamp.Replace("{FILINGDATETIME2}", doc.FilingingDateTimeWithSecondsFormatted);
                stamp = stamp.Replace("{FILINGTIME}", doc.FilingingTimeFormatted);
                stamp = stamp.Replace("{FILINGTIME2}", doc.FilingingTimeWithSecondsFormatted);
                stamp = stamp.Replace("{FILINGDATE}", doc.FilingingDateFormatted);
                stamp = stamp.Replace("{DOCTYPECODE}", doc.TheDocTypeCode);
                stamp = stamp.Replace("{DOCTYPEDESCRIPTION}", doc.TheDocTypeDescription);
                
                // The document type's confidential verbiage, when non-empty, overrides the default
                // from settings.
                var confVerb = retriever.DefaultConfidentialVerbiage;

                if(doc.DocType != null && !doc.DocType.ConfidentialVerbiage.IsEmpty())
                    confVerb = doc.DocType.ConfidentialVerbiage;

                stamp = stamp.Replace("{CONFIDENTIALVERBIAGE}", confVerb);

                // Book type tokens are filled only when a book is passed; otherwise this method
                // leaves them untouched.
                if(book != null)
                {
                    stamp = stamp.Replace("{BOOKTYPECODE}", book.Code);
                    stamp = stamp.Replace("{BOOKTYPEDESCRIPTION}", book.Description);
                }

                // The zero-fee settings are written onto the document before any fee text is
                // built, and they remain set on it after the call.
                doc.StampFeeZeroValue = retriever.StampFeeZeroValue;
                var onlyShowIfFeeAttached = retriever.StampZeroFeeOnlyShowIfFeeAttached;
                doc.OnlyShowZeroIfFeeAttached = onlyShowIfFeeAttached;

                // showZeroFees is true only when a zero-fee value is configured and attachment
                // does not matter. When true, it forces every fee label below to print.
                var showZeroFees = !doc.StampFeeZeroValue.IsEmpty() && onlyShowIfFeeAttached == false;

                // Each fee token prints "label amount". The label appears when zero fees are
                // shown, when the fee is attached under the only-if-attached rule, or when the
                // amount is positive. Trim drops the separating space when the label is empty.
                // Example: a positive recording fee with label REC prints REC followed by the
                // formatted amount; with amount 0, nothing attached and no zero value configured,
                // only the formatted amount is left.
                stamp = stamp.Replace("{RECORDINGFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFees > 0) ? retriever.GetStampRECORDING() : "", doc.RecordingFeesFormatted).Trim());
                stamp = stamp.Replace("{RECORDINGFEESARTICLEV}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFeesArticleV > 0) ? retriever.GetStampRECORDINGARTICLEV() : "", doc.RecordingFeesArticleVFormatted).Trim());
                stamp = stamp.Replace("{RECORDINGFEESNONARTICLEV}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFeesNonArticleV > 0) ? retriever.GetStampRECORDINGNONARTICLEV() : "", doc.RecordingFeesNonArticleVFormatted).Trim());
                // Total fees follow a different rule: any configured zero-fee value shows the
                // label, whatever the attachment setting.
                stamp = stamp.Replace("{TOTALDOCUMENTFEES}", string.Format("{0} {1}", (showZeroFees || !doc.StampFeeZeroValue.IsEmpty() || doc.TotalDocumentFees > 0) ? retriever.GetStampTOTALDOCUMENT() : "", doc.TotalDocumentFeesFormatted).Trim());
                stamp = stamp.Replace("{INDEXINGFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.INDEX)) || doc.IndexFees > 0) ? retriever.GetStampINDEX() : "", doc.IndexFeesFormatted).Trim());
                // Deed doc stamps, mortgage doc stamps and intangible tax also show their label
                // when the document is marked exempt, even with a zero amount.
                stamp = stamp.Replace("{DEEDDOCSTAMPS}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSDEED)) || doc.DeedDocStampsFees > 0 || doc.ExemptDeedDocStamps) ? retriever.GetStampDEEDDOCSTAMPS() : "", doc.DeedDocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTGAGEDOCSTAMPS}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSMTG)) || doc.MortgageDocStampsFees > 0 || doc.ExemptMortgageDocStamps) ? retriever.GetStampMORTGAGEDOCSTAMPS() : "", doc.MortgageDocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{INTANGIBLETAX}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.INTANGIBLETAX)) || doc.IntangibleTax > 0 || doc.ExemptIntangibleTax) ? retriever.GetStampINTANGIBLETAX() : "", doc.IntangibleTaxFormatted).Trim());
                // These four tokens use fixed label text instead of a setting. {DOCSTAMPSFEES}
                // checks attachment of either the deed or the mortgage doc-stamps fee.
                stamp = stamp.Replace("{DORADMINFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DORADMIN)) || doc.DORAdminFee > 0) ? "DOR" : "", doc.DORAdminFeeFormatted).Trim());
                stamp = stamp.Replace("{DOCSTAMPSFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && (doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSDEED) || doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSMTG))) || doc.DocStampsFees > 0) ? "DOCTAX PD" : "", doc.DocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTGAGEPENALTYFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.MORTGAGEPENALTY)) || doc.MortgagePenaltyFees > 0) ? "MTG PENALTY" : "", doc.MortgagePenaltyFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTAGEPENALTYINTERESTFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.MORTGAGEPENALTYINTEREST)) || doc.MortgagePenaltyInterestFees > 0) ? "PENALTY INT" : "", doc.MortgagePenaltyInterestFeesFormatted).Trim());
                stamp = stamp.Replace("{LCHIPFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.LCHIP)) || doc.LCHIPFees > 0) ? retriever.GetStampLCHIP() : "", doc.LCHIPFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERTAXFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERTAX)) || doc.TransaferTaxFees > 0) ? retriever.GetStampTRANSFERTAX() : "", doc.TransaferTaxFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERPENALTYFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERPENALTY)) || doc.TransaferPenaltyFees > 0) ? retriever.GetStampTRANSFERPENALTY() : "", doc.TransaferPenaltyFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERINTERESTFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERINTEREST)) || doc.TransaferInterestFees > 0) ? retriever.GetStampTRANSFERINTEREST() : "", doc.TransaferInterestFeesFormatted).Trim());
                // The "2" variants use the same label rule as their plain token but print the
                // WithFee formatted amount.
                stamp = stamp.Replace("{LCHIPFEE2}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.LCHIP)) || doc.LCHIPFees > 0) ? retriever.GetStampLCHIP() : "", doc.LCHIPFeesFormattedWithFee).Trim());
                stamp = stamp.Replace("{TRANSFERTAXFEE2}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERTAX)) || doc.TransaferTaxFees > 0) ? retriever.GetStampTRANSFERTAX() : "", doc.TransaferTaxFeesFormattedWithFee).Trim());

                // Recorder tokens need a positive RecordByUserId and a matching user in users;
                // otherwise they stay in the text.
                if (doc.RecordByUserId.GetValueOrDefault(0) > 0)
                {
                    var recordBy = users.FirstOrDefault(t => t.Id == doc.RecordByUserId.Value);

                    if (recordBy != null)
                    {
                        if (recordBy.Id == doc.RecordByUserId.Value)
                        {
                            stamp = stamp.Replace("{RECORDERID}", recordBy.Id.ToString());
                            stamp = stamp.Replace("{RECORDERUSERNAME}", recordBy.UserName.NullSafeTrim());
                            stamp = stamp.Replace("{RECORDERLASTNAME}", recordBy.LastName.NullSafeTrim());
                            stamp = stamp.Replace("{RECORDERFIRSTNAME}", recordBy.FirstName.NullSafeTrim());
                            // The full name is first and last name joined by a space and then
                            // trimmed, so a missing first name leaves just the last name.
                            stamp = stamp.Replace("{RECORDERFULLNAME}", (recordBy.FirstName + " " + recordBy.LastName).NullSafeTrim());
                            stamp = stamp.Replace("{RECORDEREMAIL}", recordBy.Email.NullSafeTrim());
                        }
                    }
                }

                // When the document carries its own mail-back address, the order address tokens
                // are filled from it and the order-only tokens are blanked. This runs before the
                // order block, so the order's own values cannot overwrite them.
                if (doc.HasMailBackFields())
                {
                    stamp = stamp.Replace("{ORDERCONTACTNAME}", doc.ReturnName);
                    stamp = stamp.Replace("{ORDERADDRESS1}", doc.ReturnAddress1);
                    stamp = stamp.Replace("{ORDERADDRESS2}", doc.ReturnAddress2);
                    stamp = stamp.Replace("{ORDERCITY}", doc.ReturnCity);
                    stamp = stamp.Replace("{ORDERSTATE}", doc.ReturnState);
                    stamp = stamp.Replace("{ORDERZIP}", doc.ReturnZip);
                    stamp = stamp.Replace("{ORDERWILLCALL}", "");
                    stamp = stamp.Replace("{ORDERATTENTIONTO}", "");
                    stamp = stamp.Replace("{ORDEREMAIL}", "");
                    stamp = stamp.Replace("{ORDERPHONE}", "");
                    stamp = stamp.Replace("{ORDERCREATEDATE}", "");
                    stamp = stamp.Replace("{ORDERDOCCOUNT}", "");
                }

                // Any token named exactly like a public instance property declared on the
                // document's runtime type is filled through GetPropByName; inherited properties
                // are excluded by DeclaredOnly. This runs after the named tokens, so it only sees
                // what they left.
                foreach (PropertyInfo info in doc.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    stamp = stamp.Replace("{" + info.Name + "}", doc.GetPropByName(info.Name));

            }

            // ORDER* address tokens here take effect only where the document block did not already
            // consume them.
            if (order != null)
            {
                stamp = stamp.Replace("{ORDERNUMBER}", order.Id.ToString());
                stamp = stamp.Replace("{FIRSTCFN}", order.FirstCFN);
                stamp = stamp.Replace("{ORDERCONTACTNAME}", order.ContactName);
                stamp = stamp.Replace("{ORDERADDRESS1}", order.Address1);
                stamp = stamp.Replace("{ORDERADDRESS2}", order.Address2);
                stamp = stamp.Replace("{ORDERCITY}", order.City);
                stamp = stamp.Replace("{ORDERSTATE}", order.State);
                stamp = stamp.Replace("{ORDERZIP}", order.Zip);
                stamp = stamp.Replace("{ORDERWILLCALL}", order.WillCall);
                stamp = stamp.Replace("{ORDERATTENTIONTO}", order.AttentionTo);
                stamp = stamp.Replace("{ORDEREMAIL}", order.Email);
                stamp = stamp.Replace("{ORDERPHONE}", order.PhoneNumber);
                stamp = stamp.Replace("{ORDERCREATEDATE}", order.CreateDateFormatted);
                stamp = stamp.Replace("{ORDERDOCCOUNT}", order.NumberofDocs.ToString());
                 
                // {BELMETRO} shows the configured label only for orders flagged BelmeTroOrder; a
                // null flag counts as false.
                stamp = stamp.Replace("{BELMETRO}", (order.BelmeTroOrder.GetValueOrDefault()) ? retriever.GetStampERERCORD() : "");

                // The free-text location is matched case-insensitively against the values of the
                // "location" lookup, and the matched entry's StringValue becomes the location
                // code. No lookup or no match gives an empty code, while {RECORDERLOCATION} always
                // prints the trimmed free text.
                var locationFreeText = order.Location.NullSafeTrim();
                var standardOrEmergencyLocation = lookup?.GetLookups("location").FirstOrDefault(x => string.Compare(locationFreeText, x.ListValue, StringComparison.CurrentCultureIgnoreCase) == 0);
                var locationCode = standardOrEmergencyLocation == null ? string.Empty : standardOrEmergencyLocation.StringValue;
                stamp = stamp.Replace("{RECORDERLOCATION}", locationFreeText);
                stamp = stamp.Replace("{RECORDERLOCATIONCODE}", locationCode);
				
				// The document is attached to the order before the submitter and participant
				// properties are read. It stays attached until the end of the method.
				order.SetDocForStamp(doc);

				stamp = stamp.Replace("{SubmitterID}", order.SubmitterID);
				stamp = stamp.Replace("{SubmitterCompanyName}", order.SubmitterCompanyName);
				stamp = stamp.Replace("{SubmitterContactName}", order.SubmitterContactName);
				stamp = stamp.Replace("{ParticipantID}", order.ParticipantID);
				stamp = stamp.Replace("{ParticipantCompanyName}", order.ParticipantCompanyName);
				stamp = stamp.Replace("{ParticipantContactName}", order.ParticipantContactName);
				stamp = stamp.Replace("{BelmeTroParticipantIdsCSV}", order.BelmeTroParticipantIdsCSV);
				stamp = stamp.Replace("{BelmeTroActiveParticipantIdsCSV}", order.BelmeTroActiveParticipantIdsCSV);
				stamp = stamp.Replace("{BelmeTroSubmitterIdsCSV}", order.BelmeTroSubmitterIdsCSV);
				stamp = stamp.Replace("{BelmeTroActiveSubmitterIdsCSV}", order.BelmeTroActiveSubmitterIdsCSV);
				stamp = stamp.Replace("{BelmeTroPartyIdsCSV}", order.BelmeTroPartyIdsCSV);
				stamp = stamp.Replace("{BelmeTroActivePartyIdsCSV}", order.BelmeTroActivePartyIdsCSV);
				
				if(doc != null)
                {
                    // parentIndex is the document's position among order documents of its own
                    // type, sorted by Id; if the document is not found, FirstOrDefault yields 0.
                    // The parent is the document at that position among documents whose type lists
                    // this type as its child. The child is the document at that position among
                    // documents of this type's child type. Example: type A has child B, A ids are
                    // 5 and 9, and B ids are 6 and 10. For B id 10 the index is 1, so the parent
                    // is A id 9.
                    var parentIndex = order.Documents.OrderBy(x => x.Id).Where(x => x.DocumentTypeId == doc.DocumentTypeId).Select((x, i) => new { Index = i, Item = x }).Where(x => x.Item.Id == doc.Id).Select(x => x.Index).FirstOrDefault();
                    parentDoc = order.Documents.OrderBy(x => x.Id).Where(x => x.DocType?.ChildDocumentTypeId.GetValueOrDefault() == doc.DocumentTypeId).Select((x, i) => new { Index = i, Item = x }).Where(x => x.Index == parentIndex).FirstOrDefault()?.Item;
                    childDoc = order.Documents.OrderBy(x => x.Id).Where(x => x.DocType?.Id == doc.DocType?.ChildDocumentTypeId.GetValueOrDefault()).Select((x, i) => new { Index = i, Item = x }).Where(x => x.Index == parentIndex).FirstOrDefault()?.Item;

                    // Parent tokens take priority; child tokens are filled only when no parent was
                    // found. Both documents are also passed on for parentdocument. and
                    // childdocument. fields.
                    if(parentDoc != null)
                    {
                        stamp = stamp.Replace("{PARENTDOCUMENTTYPEBOOK}", parentDoc.BookNumber);
                        stamp = stamp.Replace("{PARENTDOCUMENTTYPEPAGE}", parentDoc.PageNumber);
                    }
                    else if(childDoc != null)
                    {
                        stamp = stamp.Replace("{CHILDDOCUMENTTYPEBOOK}", childDoc.BookNumber);
                        stamp = stamp.Replace("{CHILDDOCUMENTTYPEPAGE}", childDoc.PageNumber);
                    }
                }
            }

            // Uses the current local time, 12-hour clock with an AM/PM designator. These lines sit
            // outside any null check, so they print even with no document or order.
            stamp = stamp.Replace("{DATETIME}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"));
            stamp = stamp.Replace("{TIME}", DateTime.Now.ToString("hh:mm:ss tt"));
            stamp = stamp.Replace("{DATE}", DateTime.Now.ToString("MM/dd/yyyy"));

            // Cashier values come from the receipt's CashierDate, and a null date formats as
            // DateTime's default value. The h:m:s pattern does not pad, so 9:05:03 in the morning
            // prints 9:5:3 AM.
            if (receipt != null)
            {
                stamp = stamp.Replace("{RECEIPTNUMBER}", receipt.ReceiptNumber.ToString());
                stamp = stamp.Replace("{CASHIERDATE}", receipt.CashierDate.GetValueOrDefault().ToString("M/d/yyyy"));
                stamp = stamp.Replace("{CASHIERDATETIME}", receipt.CashierDate.GetValueOrDefault().ToString("M/d/yyyy h:m:s tt"));
                stamp = stamp.Replace("{CASHIERTIME}", receipt.CashierDate.GetValueOrDefault().ToString("h:m:s tt"));

                // The cashier is matched by CashierByUserId and printed by last name; with no
                // match, {CASHIER} stays in the text.
                var cashier = users.Where(x => x.Id == receipt.CashierByUserId).FirstOrDefault();
                if (cashier != null)
                    stamp = stamp.Replace("{CASHIER}", cashier.LastName);

                cashier = null;
            }

            if (payment != null)
            {
                // {REFNUMBER} and {DLNUMBER} both print the payment reference number. {AMOUNT}
                // uses the current culture's currency format.
                stamp = stamp.Replace("{REFNUMBER}", payment.ReferenceNumber);
                stamp = stamp.Replace("{DLNUMBER}", payment.ReferenceNumber);    
                stamp = stamp.Replace("{AMOUNT}", string.Format("{0:C}", payment.PaymentAmount));
            }

            // County settings are read only when the lowercased text contains "{county", so
            // templates that do not use them skip these lookups.
            if (stamp.ToLower().IndexOf("{county") > -1)
            {
                stamp = stamp.Replace("{COUNTYNAME}", retriever.GetCountyName());
                stamp = stamp.Replace("{COUNTYTITLE}", retriever.GetCountyTitle());
                stamp = stamp.Replace("{COUNTYCLERK}", retriever.GetCountyClerk());
                stamp = stamp.Replace("{COUNTYADDRESS1}", retriever.GetCountyAddress1());
                stamp = stamp.Replace("{COUNTYADDRESS2}", retriever.GetCountyAddress2());
                stamp = stamp.Replace("{COUNTYCITY}", retriever.GetCountyCity());
                stamp = stamp.Replace("{COUNTYSTATE}", retriever.GetCountyState());
                stamp = stamp.Replace("{COUNTYZIP}", retriever.GetCountyZip());
                stamp = stamp.Replace("{COUNTYPHONE}", retriever.GetCountyPhone());
                stamp = stamp.Replace("{COUNTYEMAIL}", retriever.GetCountyEmail());
            }

            // {REQUESTER} prefers the document's return name and falls back to the order's contact
            // name.
            if (doc != null && !doc.ReturnName.IsEmpty())
                stamp = stamp.Replace("{REQUESTER}", doc.ReturnName);
            else if (order != null)
                stamp = stamp.Replace("{REQUESTER}", order.ContactName);
			
			// The order holds the document while the field pass runs and is cleared afterwards, so
			// later use of the order does not see it.
			if( order != null )
				order.SetDocForStamp(doc);
			
            // class.property fields are resolved last, after every brace token above is gone. This
            // call receives the parent and child documents found in the order block, which are
            // null when there is no order.
            stamp = NewStampFieldLogic(stamp, order, doc, docimg, receipt, users, lookup, book, payment, retriever, parentDoc, childDoc, userPrefs);
			
			if( order != null )
				order.SetDocForStamp(null);
			
            return stamp;
        }

        /// <summary>
        /// Resolves every field that StampVariable.GetField finds, one at a time, until none is
        /// left. For each field it picks the target document (current, parent, child, previous,
        /// next, or one found by a type search) and strips the routing text. It then builds a
        /// StampVariable, gets the raw value by class name, passes it through GetFieldResult and
        /// splices it in with ReplaceField. Multi searches collect several documents and join their
        /// values with commas.
        /// </summary>
        private static string NewStampFieldLogic(string stamp, Order order, Document doc, DocumentImage docimg, Receipt receipt, List<User> users, LookupListRetriever lookup, Book book, ReceiptPayment payment, Setting.Retriever retriever, Document parentDoc, Document childDoc, List<UserPreference> userPrefs)
        {
			// Marks the document as a multi-title parent when another order document copies its
			// CFN, then totals fees over it and all its copies. Example: document 7 with total 10
			// and two copies with totals of 5 each gives 20.
			if (doc != null && order != null)
			{
				doc.IsMultiTitleParent =  order.Documents.Any(t => t.CopyCfnDocumentId == doc.Id);
				if (doc.IsMultiTitleParent)
				{
					doc.MultiTitleTotalFees = order.Documents.Where(t => t.CopyCfnDocumentId == doc.Id || t.Id == doc.Id).Sum(t => t.TotalFees());
				}
			}

			var prefix = "";
            var suffix = "";

            // Barcode-style stamps have their start and end tags stripped so field parsing sees
            // plain text. The tags are put back as [ and ] around the final result.
            if(StampVariable.IsBarCodeStyleStamp(stamp))
            {
                if(StampVariable.ContainsBarCodeStyleStartTag(stamp))
                    prefix = "[";

                if(StampVariable.ContainsBarCodeStyleEndTag(stamp))
                    suffix = "]";

                stamp = StampVariable.GetBarcodeStyleStampWithoutBeginandEndTags(stamp);
            }

            // GetField runs again after every replacement, so each pass works on text already
            // updated by the previous one.
            var localStamp = StampVariable.GetField(stamp);
            var replace = "";
			StampVariable sv = null;

            // tempDoc and tempDocImage are the objects a field reads from. Each pass resets them
            // to the current document and image unless routing text points elsewhere.
            var tempDoc = doc;
            var tempDocImage = docimg;

            while (!localStamp.IsEmpty())
            {
                // A parentdocument. or childdocument. prefix points the field at the related
                // document and its lowest-sequence image, and the prefix is removed
                // case-insensitively. The related document needs at least one image, since First()
                // is used.
                if (localStamp.NullSafeTrimToLower().Contains("parentdocument.") && parentDoc != null)
                {
                    tempDoc = parentDoc;

                    tempDocImage = parentDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                    localStamp = new Regex("parentdocument.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                }
                else if (localStamp.NullSafeTrimToLower().Contains("childdocument.") && childDoc != null)
                {
                    tempDoc = childDoc;
                    tempDocImage = childDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                    localStamp = new Regex("childdocument.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                }
                else
                {
                    tempDoc = doc;
                    tempDocImage = docimg;
                }

                //CHECK IF WE NEED FOR NEXT DOCUMENT OR PREVIOUS DOCUMENT
                Document nextDoc = null;
                Document prevDoc = null;

                // Previous and next mean the documents whose DocumentSequence is one lower or one
                // higher in the order, with null sequences counting as 0; documents with Id 0 are
                // not used. The prevdoc., nextdoc., prevfee. and nextfee. prefixes point the field
                // at these neighbours. Without such a neighbour, the prefix stays in the text.
                if(doc != null)
                {
                    nextDoc = order == null ? null : order.Documents.FirstOrDefault(t => t.DocumentSequence.GetValueOrDefault() == doc.DocumentSequence.GetValueOrDefault() + 1);
                    prevDoc = order == null ? null : order.Documents.FirstOrDefault(t => t.DocumentSequence.GetValueOrDefault() == doc.DocumentSequence.GetValueOrDefault() - 1);

                    if (nextDoc?.Id == 0)
                        nextDoc = null;

                    if (prevDoc?.Id == 0)
                        prevDoc = null;

                    if (prevDoc != null && localStamp.NullSafeTrimToLower().Contains("prevdoc."))
                    {
                        tempDoc = prevDoc;
                        tempDocImage = prevDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                        //REMOVE FROM TEXT
                        localStamp = new Regex("prevdoc.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                    }

                    if (nextDoc != null && localStamp.NullSafeTrimToLower().Contains("nextdoc."))
                    {
                        tempDoc = nextDoc;
                        tempDocImage = nextDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                        //REMOVE FROM TEXT
                        localStamp = new Regex("nextdoc.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                    }

                    if (prevDoc != null && localStamp.NullSafeTrimToLower().Contains("prevfee."))
                    {
                        tempDoc = prevDoc;
                        tempDocImage = prevDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                        //REMOVE FROM TEXT
                        localStamp = new Regex("prevfee.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                    }

                    if (nextDoc != null && localStamp.NullSafeTrimToLower().Contains("nextfee."))
                    {
                        tempDoc = nextDoc;
                        tempDocImage = nextDoc.DocumentImages.OrderBy(t => t.ImageSequence).First();

                        //REMOVE FROM TEXT
                        localStamp = new Regex("nextfee.", RegexOptions.IgnoreCase).Replace(localStamp, string.Empty);
                    }
                }

                //GET DOCTYPE
                int startPosition = localStamp.IndexOf("(");
                // The first ( and the first ) delimit a type filter. Codes before a semicolon are
                // wanted types and codes after it are excluded types, each list comma-separated.
                // Example: (DEED,MTG;ASN) gives docTypes DEED and MTG and notDocTypes ASN. Without
                // a semicolon, notDocTypes holds one empty string.
                int endPosition = localStamp.IndexOf(")");
                string[] docTypes = null;
                string[] notDocTypes = null;
                bool notDocBool = false;

                if (startPosition > -1 && endPosition > -1)
                {
                    string[] array = localStamp.Substring(startPosition + 1, endPosition - startPosition - 1).Split(';');

                    docTypes = array[0].Split(',');
                    
                    string notDocs = "";

                    if (array.Count() > 1)
                        notDocs = array[1]; //This is the not option

                    notDocTypes = notDocs.Split(',');
                }

                // notDocBool becomes true when the current document's own type code, trimmed and
                // lowercased, appears in either list. Every search below runs only in that case;
                // otherwise its field is cleared.
                if(docTypes != null)
                {
                    foreach(string type in docTypes)
                    {
                        if(doc?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                        {
                            notDocBool = true;
                            break;
                        }
                    }
                }

                if (notDocTypes != null)
                {
                    foreach (string type in notDocTypes)
                    {
                        if (doc?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                        {
                            notDocBool = true;
                            break;
                        }
                    }
                }

                // Holds documents collected by an M search; when it is non-empty, the value loop
                // below runs once per document.
                var tempDocs = new List<Document>();

                //CHECK IF WERE LOOKING FOR NEXT / PREV MULTIPLE DOCUMENT
                if (localStamp.NullSafeTrimToLower().Contains("nextdocm(") && docTypes != null && order != null)
                {
                    // nextdocm( walks later documents in sequence order and collects each one
                    // whose type is wanted, stopping at the first that is not. Example: a current
                    // DEED followed by MTG, MTG, ASN with (DEED,MTG) collects the two mortgages.
                    // The marker up to the first ). is then removed, so nextdocm(DEED,MTG).doc.X
                    // becomes doc.X. If nothing is collected, the field is cleared.
                    if(notDocBool)
                    {
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() > doc.DocumentSequence.GetValueOrDefault()).OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            bool tempBool = false;

                            foreach (string type in docTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    tempDocs.Add(aOrderDocument);
                                    tempBool = true;
                                }
                            }

                            if (!tempBool)
                                break;
                        }

                        
                    }

                    if (tempDocs.Count > 0)
                    {
                        //REMOVE FROM TEXT
                        startPosition = localStamp.IndexOf("nextdocm(");
                        endPosition = localStamp.IndexOf(").");

                        if (startPosition > -1 && endPosition > -1)
                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);
                    }
                    else
                    {
                        localStamp = "";
                    }
                }

                // nextdoc( picks a single later document. In sequence order, documents of an
                // excluded type are passed over, and the first document that is not excluded ends
                // the walk; it is chosen only if its type is wanted. Example: a current DEED
                // followed by ASN then MTG, with (DEED,MTG;ASN), skips ASN and picks the mortgage.
                // With a LIEN in place of the MTG, nothing is picked and the field is cleared.
                if (localStamp.NullSafeTrimToLower().Contains("nextdoc(") && docTypes != null && order != null)
                {
                    bool nextDocBool = false;

                    if (notDocBool)
                    {
                        bool skipDoc = false;
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() > doc.DocumentSequence.GetValueOrDefault()).OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            foreach (string type in notDocTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    skipDoc = true;
                                    break;
                                }
                            }

                            if (skipDoc)
                            {
                                skipDoc = false;
                            }
                            else
                            {
                                foreach (string type in docTypes)
                                {
                                    if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                    {
                                        tempDoc = aOrderDocument;
                                        tempDocImage = aOrderDocument.DocumentImages.OrderBy(t => t.ImageSequence).First();

                                        //REMOVE FROM TEXT
                                        startPosition = localStamp.IndexOf("nextdoc(");
                                        endPosition = localStamp.IndexOf(").");

                                        if (startPosition > -1 && endPosition > -1)
                                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);

                                        nextDocBool = true;

                                        break;
                                    }
                                }
                                break;
                            }
                            
                        }
                    }

                    if(!nextDocBool)
                        localStamp = "";
                }

                // prevdocm( works like nextdocm( but on earlier documents, walked from the nearest
                // backwards, so collected values come nearest first.
                if (localStamp.NullSafeTrimToLower().Contains("prevdocm(") && docTypes != null && order != null)
                {
                    if (notDocBool)
                    {
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() < doc.DocumentSequence.GetValueOrDefault()).OrderByDescending(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            bool tempBool = false;

                            foreach (string type in docTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    tempDocs.Add(aOrderDocument);
                                    tempBool = true;
                                }
                            }

                            if (!tempBool)
                                break;
                        }
                    }

                    if (tempDocs.Count > 0)
                    {
                        //REMOVE FROM TEXT
                        startPosition = localStamp.IndexOf("prevdocm(");
                        endPosition = localStamp.IndexOf(").");

                        if (startPosition > -1 && endPosition > -1)
                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);
                    }
                    else
                    {
                        localStamp = "";
                    }
                }

                // prevdoc( works like nextdoc( but on earlier documents, walked from the nearest
                // backwards.
                if (localStamp.NullSafeTrimToLower().Contains("prevdoc(") && docTypes != null && order != null)
                {
                    bool prevDocBool = false;

                    if (notDocBool)
                    {
                        bool skipDoc = false;
                        foreach(Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() < doc.DocumentSequence.GetValueOrDefault()).OrderByDescending(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            foreach(string type in notDocTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    skipDoc = true;
                                    break;
                                }
                            }

                            if (skipDoc)
                            {
                                skipDoc = false;
                            }
                            else
                            {
                                foreach (string type in docTypes)
                                {
                                    if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                    {
                                        tempDoc = aOrderDocument;
                                        tempDocImage = aOrderDocument.DocumentImages.OrderBy(t => t.ImageSequence).First();

                                        //REMOVE FROM TEXT
                                        startPosition = localStamp.IndexOf("prevdoc(");
                                        endPosition = localStamp.IndexOf(").");

                                        if (startPosition > -1 && endPosition > -1)
                                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);

                                        prevDocBool = true;
                                        break;
                                    }
                                }

                                break;
                            }
                        }
                    }

                    if(!prevDocBool)
                        localStamp = "";
                }

                // nextfeem( collects documents like nextdocm(, but replaces the marker with fee.
                // so the remaining text reads as a fee field. Example:
                // nextfeem(DEED,MTG).RECORDING becomes fee.RECORDING.
                if (localStamp.NullSafeTrimToLower().Contains("nextfeem(") && docTypes != null && order != null)
                {
                    if (notDocBool)
                    {
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() > doc.DocumentSequence.GetValueOrDefault()).OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            bool tempBool = false;
                            foreach (string type in docTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    tempDocs.Add(aOrderDocument);
                                    tempBool = true;
                                }
                            }

                            if (!tempBool)
                                break;
                        }
                    }

                    if (tempDocs.Count > 0)
                    {
                        //REMOVE FROM TEXT
                        startPosition = localStamp.IndexOf("nextfeem(");
                        endPosition = localStamp.IndexOf(").");

                        if (startPosition > -1 && endPosition > -1)
                            localStamp = localStamp.Substring(0, startPosition) + "fee." + localStamp.Substring(endPosition + 2);
                    }
                    else
                    {
                        localStamp = "";
                    }
                }

                // nextfee( picks a single later document like nextdoc( and only removes the
                // marker, leaving the text after it as the field.
                if (localStamp.NullSafeTrimToLower().Contains("nextfee(") && docTypes != null && order != null)
                {
                    bool nextFeeBool = false;

                    if (notDocBool)
                    {
                        bool skipDoc = false;
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() > doc.DocumentSequence.GetValueOrDefault()).OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            foreach (string type in notDocTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    skipDoc = true;
                                    break;
                                }
                            }

                            if (skipDoc)
                            {
                                skipDoc = false;
                            }
                            else
                            {
                                foreach (string type in docTypes)
                                {
                                    if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                    {
                                        tempDoc = aOrderDocument;
                                        tempDocImage = aOrderDocument.DocumentImages.OrderBy(t => t.ImageSequence).First();

                                        //REMOVE FROM TEXT
                                        startPosition = localStamp.IndexOf("nextfee(");
                                        endPosition = localStamp.IndexOf(").");

                                        if (startPosition > -1 && endPosition > -1)
                                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);

                                        nextFeeBool = true;

                                        break;
                                    }
                                }
                                break;
                            }
                            
                        }
                    }

                    if (!nextFeeBool)
                        localStamp = "";
                }

                // prevfeem( works like nextfeem( on earlier documents, nearest first, and also
                // inserts fee.
                if (localStamp.NullSafeTrimToLower().Contains("prevfeem(") && docTypes != null && order != null)
                {
                    if (notDocBool)
                    {
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() < doc.DocumentSequence.GetValueOrDefault()).OrderByDescending(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            bool tempBool = false;
                            foreach (string type in docTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    tempDocs.Add(aOrderDocument);
                                    tempBool = true;
                                }
                            }

                            if (!tempBool)
                                break;
                        }
                    }

                    if (tempDocs.Count > 0)
                    {
                        //REMOVE FROM TEXT
                        startPosition = localStamp.IndexOf("prevfeem(");
                        endPosition = localStamp.IndexOf(").");

                        if (startPosition > -1 && endPosition > -1)
                            localStamp = localStamp.Substring(0, startPosition) + "fee." + localStamp.Substring(endPosition + 2);
                    }
                    else
                    {
                        localStamp = "";
                    }
                }

                // prevfee( works like nextfee( on earlier documents, walked from the nearest
                // backwards.
                if (localStamp.NullSafeTrimToLower().Contains("prevfee(") && docTypes != null && order != null)
                {
                    bool prevFeeBool = false;

                    if (notDocBool)
                    {
                        bool skipDoc = false;
                        foreach (Document aOrderDocument in order.Documents.Where(t => t.DocumentSequence.GetValueOrDefault() < doc.DocumentSequence.GetValueOrDefault()).OrderByDescending(t => t.DocumentSequence.GetValueOrDefault()))
                        {
                            foreach (string type in notDocTypes)
                            {
                                if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                {
                                    skipDoc = true;
                                    break;
                                }
                            }

                            if (skipDoc)
                            {
                                skipDoc = false;
                            }
                            else
                            {
                                foreach (string type in docTypes)
                                {
                                    if (aOrderDocument?.DocType?.Code.NullSafeTrimToLower() == type.NullSafeTrimToLower())
                                    {
                                        tempDoc = aOrderDocument;
                                        tempDocImage = aOrderDocument.DocumentImages.OrderBy(t => t.ImageSequence).First();

                                        //REMOVE FROM TEXT
                                        startPosition = localStamp.IndexOf("prevfee(");
                                        endPosition = localStamp.IndexOf(").");

                                        if (startPosition > -1 && endPosition > -1)
                                            localStamp = localStamp.Substring(0, startPosition) + localStamp.Substring(endPosition + 2);

                                        prevFeeBool = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }

                    if(!prevFeeBool)
                        localStamp = "";
                }

                // The StampVariable parses the rewritten field text into the class, property,
                // conditional and variable name used below. It receives the order's posted state,
                // which is false when there is no order.
                sv = new StampVariable(localStamp, order != null ? order.IsPosted() : false);

                var result = "";
                replace = "";

                // loopExit records whether this is a multi-document field. It is passed to
                // GetFieldResult and decides whether GetValueWithPrefixSuffix wraps the joined
                // result.
                var loopExit = tempDocs.Count > 0;

                // Runs once for a normal field, or once per collected document in collected order.
                // Each pass appends its result after a comma and space. Example: two mortgages
                // with CFNs 111 and 222 give "111, 222".
                do
                {
                    if (tempDocs.Count > 0)
                    {
                        tempDoc = tempDocs[0];
                        tempDocs.RemoveAt(0);
                    }

                    result = "";
                    // A field cleared by a failed search skips the lookup, but its empty result
                    // still goes through GetFieldResult and replaces the field.
                    if (!localStamp.IsEmpty())
                    {
                        // The class part picks the source object; a missing source gives an empty
                        // result rather than an error.
                        switch (sv.ClassName.NullSafeTrimToLower())
                        {
                            case "trans":
                            case "order":
                            case "transaction":
                                if (order == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = order.GetPropByName(sv.PropertyName);
                                break;
                            case "document":
                            case "doc":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                // Properties whose name ends in "date", in any case, go through
                                // GetDatePropByName; all others go through GetPropByName.
                                if (sv.PropertyName.NullSafeTrimToLower().Right(4) == "date")
                                {
                                    result = tempDoc.GetDatePropByName(sv.PropertyName);
                                }
                                else
                                {
                                    result = tempDoc.GetPropByName(sv.PropertyName);

                                }

                                // A conditional applies only to a non-empty result. nonzero blanks
                                // the texts 0, 0.00 and 0.0000. Any other conditional names a
                                // document property read as a boolean, and a false or unparsable
                                // value blanks the result. Example: conditional Flag keeps the
                                // value only when Flag reads true in any case.
                                if (result.IsEmpty() || sv.Conditional.IsEmpty())
                                    break;

                                if (sv.Conditional.NullSafeTrimToLower() == "nonzero")
                                {
                                    if (result != "0" && result != "0.00" && result != "0.0000")
                                        break;

                                    result = "";
                                    break;
                                }

                                bool conditionalValue;
                                bool.TryParse(tempDoc.GetPropByName(sv.Conditional), out conditionalValue);

                                if (conditionalValue)
                                    break;

                                result = "";

                                break;
                            case "documenttype":
                            case "doctype":
                                if (tempDoc == null || tempDoc.DocType == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDoc.DocType.GetPropByName(sv.PropertyName);
                                break;
                            case "image":
                            case "documentimage":
                                if (tempDocImage == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDocImage.GetPropByName(sv.PropertyName);
                                break;
                            case "receipt":
                                if (receipt == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = receipt.GetPropByName(sv.PropertyName);
                                break;
                            case "payment":
                            case "receiptpayment":
                                if (payment == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = payment.GetPropByName(sv.PropertyName);
                                break;
                            case "book":
                                if (book == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = book.GetPropByName(sv.PropertyName);
                                break;
                            // These classes look a fee up by its description text. The feed forms
                            // print only positive amounts, the feedz forms print zero too, and the
                            // feedza forms print only when a fee with that description is
                            // attached.
                            case "feesd":
                            case "feesdesc":
                            case "feedesc":
                            case "feed":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (tempDoc.FeeAmountByFeeDescription(sv.PropertyName) > 0)
                                    result = tempDoc.FeeAmountByFeeDescription(sv.PropertyName).ToString();
                                else
                                    result = "";

                                break;
                            case "feedz":
                            case "feedesczero":
                            case "feesdesczero":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDoc.FeeAmountByFeeDescription(sv.PropertyName).ToString();
                                break;

                            case "feesdesczeroattach":
                            case "feedesczeroattach":
                            case "feedza":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (tempDoc.IsFeeAttachedByDescString(sv.PropertyName))
                                {
                                    result = tempDoc.FeeAmountByFeeDescription(sv.PropertyName).ToString();
                                }
                                else
                                {
                                    result = "";
                                }
                                break;

                            // These classes look up fee sequence numbers, either by program
                            // control string or by description.
                            case "feesseq":
                            case "feeseq":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDoc.FeeSequenceNumberProgramControlString(sv.PropertyName).ToString();
                                break;
                            case "feesseqdesc":
                            case "feeseqdesc":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDoc.FeeSequenceNumberByDescription(sv.PropertyName).ToString();
                                break;
                            // These classes look a fee up by program control string. The fee forms
                            // print positive amounts only, the feez forms always print, and the
                            // feeza forms print only when the fee is attached.
                            case "fee":
                            case "fees":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (tempDoc.FeeAmountByProgramControlString(sv.PropertyName) > 0)
                                    result = tempDoc.FeeAmountByProgramControlString(sv.PropertyName).ToString();
                                else
                                    result = "";

                                break;
                            case "feesz":
                            case "feeszero":
                            case "feezero":
                            case "feez":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = tempDoc.FeeAmountByProgramControlString(sv.PropertyName).ToString();
                                break;

                            case "feeza":
                            case "feezeroattach":
                            case "feeszeroattach":
                            case "feesza":
                                if (tempDoc == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (tempDoc.IsFeeAttachedByString(sv.PropertyName))
                                {
                                    result = tempDoc.FeeAmountByProgramControlString(sv.PropertyName).ToString();
                                }
                                else
                                {
                                    result = "";
                                }

                                break;
                            // The multi forms ask the order for the target document's amount and
                            // need both an order and a document. Their zero, plain and attach
                            // rules match the single-document forms.
                            case "feezm":
                            case "feezerom":
                            case "feezeromulti":
                            case "feeszeromulti":
                            case "feeszm":
                            case "feeszmulti":
                            case "feeszerom":
                            case "feezmulti":
                                if (tempDoc == null || order == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = order.FeeAmountByProgramControlString(tempDoc, sv.PropertyName).ToString();
                                break;
                            case "feesm":
                            case "feemulti":
                            case "feem":
                            case "feesmulti":
                                if (tempDoc == null || order == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (order.FeeAmountByProgramControlString(tempDoc, sv.PropertyName) > 0)
                                    result = order.FeeAmountByProgramControlString(tempDoc, sv.PropertyName).ToString();
                                else
                                    result = "";

                                break;
                            case "feeszamulti":
                            case "feeszam":
                            case "feezeroattachm":
                            case "feezeroattachmulti":
                            case "feezam":
                            case "feezamulti":
                            case "feeszeroattachm":
                            case "feeszeroattachmulti":
                                if (tempDoc == null || order == null)
                                {
                                    result = "";
                                    break;
                                }

                                if (tempDoc.IsFeeAttachedByString(sv.PropertyName))
                                {
                                    result = order.FeeAmountByProgramControlString(tempDoc, sv.PropertyName).ToString();
                                }
                                else
                                {
                                    result = "";
                                }

                                break;
                            // Any setting can be printed by name through GetPreference, trimmed.
                            case "settings":
                            case "setting":
                                if (retriever == null)
                                {
                                    result = "";
                                    break;
                                }

                                result = retriever.GetPreference(sv.PropertyName).NullSafeTrim();
                                break;
                            // misc.time and misc.date both print the full current local date and
                            // time in the current culture's default format. misc.loggedinuserid
                            // prints the static id when it is positive. Any other misc property
                            // leaves the result empty.
                            case "misc":
                                switch (sv.PropertyName.NullSafeTrimToLower())
                                {
                                    case "time":
                                    case "date":
                                        result = System.DateTime.Now.ToString();
                                        break;
                                    case "loggedinuserid":

                                        if (Stamps.LoggedInUserId <= 0)
                                            break;

                                        result = Stamps.LoggedInUserId.ToString();
                                        break;
                                }
                                break;
                            // An unknown class name prints a visible marker with the variable
                            // name, so a template error shows on the stamp.
                            default:
                                result = "UNKNOWN FIELD: (" + sv.VariableName + ")";
                                break;
                        }
                    }

                    // Every result, including empty ones, goes through the variable's own
                    // formatting with lookups, users and user preferences before it is joined.
                    result = sv.GetFieldResult(result, lookup, users, loopExit, userPrefs);

                    if (!replace.IsEmpty())
                        replace += ", ";

                    replace += result;

                } while (tempDocs.Count > 0);

                // For multi-document fields, the joined list gets the variable's prefix and suffix
                // once, not once per item.
                if (loopExit)
                    replace = sv.GetValueWithPrefixSuffix(replace);

                // ReplaceField swaps the field just resolved for its value; GetField then finds
                // the next field in the updated text.
                stamp = StampVariable.ReplaceField(stamp, replace);

                localStamp = StampVariable.GetField(stamp);
            }

            // The barcode tags stripped earlier go back around the whole result.
            if(stamp != null)
                stamp = prefix + stamp + suffix;

            return stamp;
        }

        /// <summary>
        /// Document-only substitution using the same CFN, date, fee and return-mail rules as the
        /// full overload, plus {ORDERNUMBER} taken from the document's OrderId. It handles no
        /// image, lookup, order, receipt, payment or document-type tokens and runs no
        /// class.property field pass.
        /// </summary>
        public static string ReplaceStampVariables(string stamp, Document doc, List<Setting> settings)
        {
            var retriever = new Setting.Retriever(settings);

            if (doc != null)
            {
                stamp = stamp.Replace("{PAGECOUNT}", doc.DocumentImagesCount(DocumentImageType.normal).ToString());
                stamp = stamp.Replace("{PAGECOUNT-NONDELETED}", doc.DocumentImagesCount(DocumentImageType.normal, true).ToString());
                stamp = stamp.Replace("{LASTPAGE}", doc.LastPageNumber);
                var cfn = doc.ClerkFileNumber;
				if (!retriever.CFNEndorsementFormat.IsEmpty())
				{
					long cfnLong = 0;
					if (long.TryParse(cfn, out cfnLong))
					{
						cfn = string.Format("{0:" + retriever.CFNEndorsementFormat + "}", cfnLong);
					}
				}

                stamp = stamp.Replace("{CFN}", cfn);
                stamp = stamp.Replace("{CFNRAW}", doc.ClerkFileNumber);
                stamp = stamp.Replace("{BOOK}", doc.BookNumber);
                stamp = stamp.Replace("{RECORDDATETIME}", doc.RecordingDateTimeFormatted);
                stamp = stamp.Replace("{RECORDDATETIME2}", doc.RecordingDateTimeWithSecondsFormatted);
                stamp = stamp.Replace("{RECORDTIME}", doc.RecordingTimeFormatted);
                stamp = stamp.Replace("{RECORDTIME2}", doc.RecordingTimeWithSecondsFormatted);
                stamp = stamp.Replace("{RECORDDATE}", doc.RecordingDateFormatted);
                stamp = stamp.Replace("{FILINGDATETIME}", doc.FilingingDateTimeFormatted);
                stamp = stamp.Replace("{FILINGDATETIME2}", doc.FilingingDateTimeWithSecondsFormatted);
                stamp = stamp.Replace("{FILINGTIME}", doc.FilingingTimeFormatted);
                stamp = stamp.Replace("{FILINGTIME2}", doc.FilingingTimeWithSecondsFormatted);
                stamp = stamp.Replace("{FILINGDATE}", doc.FilingingDateFormatted);

                // As in the full overload, the zero-fee settings are written onto the document
                // before any fee text is built.
                doc.StampFeeZeroValue = retriever.StampFeeZeroValue;
                var onlyShowIfFeeAttached = retriever.StampZeroFeeOnlyShowIfFeeAttached;
                doc.OnlyShowZeroIfFeeAttached = onlyShowIfFeeAttached;

                var showZeroFees = !doc.StampFeeZeroValue.IsEmpty() && onlyShowIfFeeAttached == false;

                stamp = stamp.Replace("{RECORDINGFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFees > 0) ? retriever.GetStampRECORDING() : "", doc.RecordingFeesFormatted).Trim());
                stamp = stamp.Replace("{RECORDINGFEESARTICLEV}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFeesArticleV > 0) ? retriever.GetStampRECORDINGARTICLEV() : "", doc.RecordingFeesArticleVFormatted).Trim());
                stamp = stamp.Replace("{RECORDINGFEESNONARTICLEV}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.RECORDING)) || doc.RecordingFeesNonArticleV > 0) ? retriever.GetStampRECORDINGNONARTICLEV() : "", doc.RecordingFeesNonArticleVFormatted).Trim());
                stamp = stamp.Replace("{TOTALDOCUMENTFEES}", string.Format("{0} {1}", (showZeroFees || !doc.StampFeeZeroValue.IsEmpty() || doc.TotalDocumentFees > 0) ? retriever.GetStampTOTALDOCUMENT() : "", doc.TotalDocumentFeesFormatted).Trim());
                stamp = stamp.Replace("{INDEXINGFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.INDEX)) || doc.IndexFees > 0) ? retriever.GetStampINDEX() : "", doc.IndexFeesFormatted).Trim());
                stamp = stamp.Replace("{DEEDDOCSTAMPS}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSDEED)) || doc.DeedDocStampsFees > 0 || doc.ExemptDeedDocStamps) ? retriever.GetStampDEEDDOCSTAMPS() : "", doc.DeedDocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTGAGEDOCSTAMPS}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSMTG)) || doc.MortgageDocStampsFees > 0 || doc.ExemptMortgageDocStamps) ? retriever.GetStampMORTGAGEDOCSTAMPS() : "", doc.MortgageDocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{INTANGIBLETAX}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.INTANGIBLETAX)) || doc.IntangibleTax > 0 || doc.ExemptIntangibleTax) ? retriever.GetStampINTANGIBLETAX() : "", doc.IntangibleTaxFormatted).Trim());
                stamp = stamp.Replace("{DORADMINFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.DORADMIN)) || doc.DORAdminFee > 0) ? "DOR" : "", doc.DORAdminFeeFormatted).Trim());
                stamp = stamp.Replace("{DOCSTAMPSFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && (doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSDEED) || doc.IsFeeAttached(FeeProgramControl.DOCSTAMPSMTG))) || doc.DocStampsFees > 0) ? "DOCTAX PD" : "", doc.DocStampsFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTGAGEPENALTYFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.MORTGAGEPENALTY)) || doc.MortgagePenaltyFees > 0) ? "MTG PENALTY" : "", doc.MortgagePenaltyFeesFormatted).Trim());
                stamp = stamp.Replace("{MORTAGEPENALTYINTERESTFEES}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.MORTGAGEPENALTYINTEREST)) || doc.MortgagePenaltyInterestFees > 0) ? "PENALTY INT" : "", doc.MortgagePenaltyInterestFeesFormatted).Trim());
                stamp = stamp.Replace("{LCHIPFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.LCHIP)) || doc.LCHIPFees > 0) ? retriever.GetStampLCHIP() : "", doc.LCHIPFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERTAXFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERTAX)) || doc.TransaferTaxFees > 0) ? retriever.GetStampTRANSFERTAX() : "", doc.TransaferTaxFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERPENALTYFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERPENALTY)) || doc.TransaferPenaltyFees > 0) ? retriever.GetStampTRANSFERPENALTY() : "", doc.TransaferPenaltyFeesFormatted).Trim());
                stamp = stamp.Replace("{TRANSFERINTERESTFEE}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERINTEREST)) || doc.TransaferInterestFees > 0) ? retriever.GetStampTRANSFERINTEREST() : "", doc.TransaferInterestFeesFormatted).Trim());
                stamp = stamp.Replace("{LCHIPFEE2}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.LCHIP)) || doc.LCHIPFees > 0) ? retriever.GetStampLCHIP() : "", doc.LCHIPFeesFormattedWithFee).Trim());
                stamp = stamp.Replace("{TRANSFERTAXFEE2}", string.Format("{0} {1}", (showZeroFees || (onlyShowIfFeeAttached && doc.IsFeeAttached(FeeProgramControl.TRANSFERTAX)) || doc.TransaferTaxFees > 0) ? retriever.GetStampTRANSFERTAX() : "", doc.TransaferTaxFeesFormattedWithFee).Trim());

                // Unlike the full overload, return-mail tokens are also filled when
                // ReturnMailFieldsPopulated is true.
                if (doc.HasMailBackFields() || doc.ReturnMailFieldsPopulated())
                {
                    stamp = stamp.Replace("{ORDERCONTACTNAME}", doc.ReturnName);
                    stamp = stamp.Replace("{ORDERADDRESS1}", doc.ReturnAddress1);
                    stamp = stamp.Replace("{ORDERADDRESS2}", doc.ReturnAddress2);
                    stamp = stamp.Replace("{ORDERCITY}", doc.ReturnCity);
                    stamp = stamp.Replace("{ORDERSTATE}", doc.ReturnState);
                    stamp = stamp.Replace("{ORDERZIP}", doc.ReturnZip);
                    stamp = stamp.Replace("{ORDERWILLCALL}", "");
                    stamp = stamp.Replace("{ORDERATTENTIONTO}", "");
                    stamp = stamp.Replace("{ORDEREMAIL}", "");
                    stamp = stamp.Replace("{ORDERPHONE}", "");
                    stamp = stamp.Replace("{ORDERCREATEDATE}", "");
                    stamp = stamp.Replace("{ORDERDOCCOUNT}", "");
                }

                // The order number comes from the document itself and is used only when positive.
                if (doc.OrderId > 0)
                {
                    stamp = stamp.Replace("{ORDERNUMBER}", doc.OrderId.ToString());
                }

                foreach (PropertyInfo info in doc.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    stamp = stamp.Replace("{" + info.Name + "}", doc.GetPropByName(info.Name));

            }

            stamp = stamp.Replace("{DATETIME}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"));
            stamp = stamp.Replace("{TIME}", DateTime.Now.ToString("hh:mm:ss tt"));
            stamp = stamp.Replace("{DATE}", DateTime.Now.ToString("MM/dd/yyyy"));

            if (stamp.ToLower().IndexOf("{county") > -1)
            {
                stamp = stamp.Replace("{COUNTYNAME}", retriever.GetCountyName());
                stamp = stamp.Replace("{COUNTYTITLE}", retriever.GetCountyTitle());
                stamp = stamp.Replace("{COUNTYCLERK}", retriever.GetCountyClerk());
                stamp = stamp.Replace("{COUNTYADDRESS1}", retriever.GetCountyAddress1());
                stamp = stamp.Replace("{COUNTYADDRESS2}", retriever.GetCountyAddress2());
                stamp = stamp.Replace("{COUNTYCITY}", retriever.GetCountyCity());
                stamp = stamp.Replace("{COUNTYSTATE}", retriever.GetCountyState());
                stamp = stamp.Replace("{COUNTYZIP}", retriever.GetCountyZip());
                stamp = stamp.Replace("{COUNTYPHONE}", retriever.GetCountyPhone());
                stamp = stamp.Replace("{COUNTYEMAIL}", retriever.GetCountyEmail());
            }

            return stamp;
        }


        /// <summary>
        /// Replaces receipt and payment tokens only, with the same formats as the full overload but
        /// without {RECEIPTNUMBER}. users must be non-null when a receipt is given.
        /// </summary>
        public static string ReplaceStampVariables(string text, Receipt receipt, ReceiptPayment payment, List<User> users) 
        {

            if (receipt != null)
            {
                text = text.Replace("{CASHIERDATE}", receipt.CashierDate.GetValueOrDefault().ToString("M/d/yyyy"));
                text = text.Replace("{CASHIERDATETIME}", receipt.CashierDate.GetValueOrDefault().ToString("M/d/yyyy h:m:s tt"));
                text = text.Replace("{CASHIERTIME}", receipt.CashierDate.GetValueOrDefault().ToString("h:m:s tt"));

                var cashier = users.Where(x => x.Id == receipt.CashierByUserId).FirstOrDefault();
                if (cashier != null)
                    text = text.Replace("{CASHIER}", cashier.LastName);

                cashier = null;
            }

            if (payment != null)
            {
                text = text.Replace("{REFNUMBER}", payment.ReferenceNumber);
                text = text.Replace("{DLNUMBER}", payment.ReferenceNumber);
                text = text.Replace("{AMOUNT}", string.Format("{0:C}", payment.PaymentAmount));
            }

            return text;
        }

        /// <summary>
        /// Finds the endorsement coded exactly MailBackLabel and fills it from the order and
        /// receipt, with no document, image, book or payment, then wraps it. Returns null when the
        /// list has no such endorsement. Because no document is passed, the ORDER* tokens come from
        /// the order.
        /// </summary>
        public static EndorsementStamp GetMailBackStamp(List<Endorsement> endorsements, Order order, Receipt receipt, List<Setting> settings, List<User> users, LookupListRetriever lookup)
        {
            var text = "";

            Endorsement resultsEndorse = endorsements.FirstOrDefault(x => x.Code == "MailBackLabel");

            if(resultsEndorse != null)
            {
                text = resultsEndorse.EndorsementText;

                text = ReplaceStampVariables(text, order, null, null, receipt, settings, users, lookup, book: null, payment: null);

                return EndorsementStamp.GetStamp(resultsEndorse, text);
            }

            return null;
        }

        /// <summary>
        /// Same flow for BulkMailLabel; here Find and FirstOrDefault both return the first match,
        /// or null when there is none.
        /// </summary>
        public static EndorsementStamp GetBulkMailStamp(List<Endorsement> endorsements, Order order, Receipt receipt, List<Setting> settings, List<User> users, LookupListRetriever lookup)
        {
            var text = "";

            Endorsement resultsEndorse = endorsements.Find(x => x.Code == "BulkMailLabel");

            if (resultsEndorse != null)
            {
                text = resultsEndorse.EndorsementText;

                text = ReplaceStampVariables(text, order, null, null, receipt, settings, users, lookup, book: null, payment: null);

                return EndorsementStamp.GetStamp(resultsEndorse, text);
            }

            return null;
        }

        /// <summary>
        /// Same flow for RecordingKioskLabel, filled from the order and receipt only.
        /// </summary>
        public static EndorsementStamp GetRecordingKioskStamp(List<Endorsement> endorsements, Order order, Receipt receipt, List<Setting> settings, List<User> users, LookupListRetriever lookup)
        {
            var text = "";

            Endorsement resultsEndorse = endorsements.FirstOrDefault(x => x.Code == "RecordingKioskLabel");

            if (resultsEndorse != null)
            {
                text = resultsEndorse.EndorsementText;

                text = ReplaceStampVariables(text, order, null, null, receipt, settings, users, lookup, book: null, payment: null);

                return EndorsementStamp.GetStamp(resultsEndorse, text);
            }

            return null;
        }
        /// <summary>
        /// Fills MailBackDocumentLabel from one document through the document-only overload, so no
        /// order data or field pass is involved.
        /// </summary>
        public static EndorsementStamp GetMailBackDocumentStamp(List<Endorsement> endorsements, Document document, List<Setting> settings)
        {
            var text = "";

            Endorsement resultsEndorse = endorsements.Find(x => x.Code == "MailBackDocumentLabel");

            if (resultsEndorse != null)
            {
                text = resultsEndorse.EndorsementText;

                text = ReplaceStampVariables(text, document, settings);

                return EndorsementStamp.GetStamp(resultsEndorse, text);
            }

            return null;
        }

        /// <summary>
        /// This mail-back overload also passes the document and book, so the document's return-mail
        /// fields take priority over the order's address for the ORDER* tokens.
        /// </summary>
        public static EndorsementStamp GetMailBackStamp(List<Endorsement> endorsements, Order order, Document doc, Receipt receipt, List<Setting> settings, List<User> users, LookupListRetriever lookup, Book book)
        {
            var text = "";

            Endorsement resultsEndorse = endorsements.Find(x => x.Code == "MailBackLabel");

            if (resultsEndorse != null)
            {
                text = resultsEndorse.EndorsementText;

                text = ReplaceStampVariables(text, order, doc, null, receipt, settings, users, lookup, book, null);

                return EndorsementStamp.GetStamp(resultsEndorse, text);
            }

            return null;
        }

        /// <summary>
        /// A blank or whitespace comment means APPROVED and any other comment means REJECTED, with
        /// the trimmed comment as the reason. queue must be non-null. Example: the comment "missing
        /// page" gives REJECTED and the reason "missing page".
        /// </summary>
        public static string ReplaceQueueFields(string replace, Queue queue)
        {
            replace = replace.Replace("{QUEUECOMMENT}", queue.Comment);
            replace = replace.Replace("{QUEUECOMPLETEDATE}", queue.CompleteDate.HasValue ? queue.CompleteDate.Value.ToShortDateString() : "");
            replace = replace.Replace("{QUEUEREJECTAPPROVE}", string.IsNullOrWhiteSpace(queue.Comment) ? "APPROVED" : "REJECTED");
            replace = replace.Replace("{QUEUEREJECTREASON}", queue.Comment.NullSafeTrim());


            return replace;
        }

        /// <summary>
        /// Runs each [expression] in the text as a C# script, trying each item in turn as the
        /// script's globals, so the expression can name the item's members directly. The first item
        /// that yields a string replaces every occurrence of that bracketed text. Example:
        /// [ClerkFileNumber] with a Document item becomes that document's clerk file number. If
        /// every item fails, the brackets stay as they are.
        /// </summary>
        public static string ReplaceFields(string replace, params Object[] items)
        {
            // Matches are taken from the text as it was on entry; replacing one does not add or
            // remove matches for the rest of the loop.
            foreach (Match match in Regex.Matches(replace, @"\[([^\]]+)\]"))
            {
                foreach (Object item in items)
                {
                    try
                    {
                        // Scripts can reference the Document assembly, the core library and LINQ,
                        // with System, System.Linq and System.Collections.Generic imported.
                        // .Result blocks until the script finishes, and any compile or runtime
                        // error is caught, so the next item is tried.
                        replace = replace.Replace(match.Groups[0].Value, CSharpScript.EvaluateAsync<string>(match.Groups[1].Value, ScriptOptions.Default.WithReferences(typeof(Document).Assembly, typeof(object).Assembly, typeof(System.Linq.Enumerable).Assembly).WithImports(new string[] { "System", "System.Linq", "System.Collections.Generic" }), item).Result);
                        break;
                    }
                    catch
                    {
                        //do nothing
                    }
                }
            }

            return replace;
        }
    }
}
