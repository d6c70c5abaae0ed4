/*
 * Turns a payment-service response code into a fixed, human-readable message. The method first
 * normalizes the code, then runs a single switch that looks for an exact match. If no case
 * matches, it returns a fallback message that includes the normalized code. It keeps no state, so
 * any caller can use it at any time. The cases fall into ranges: success, service faults,
 * request-data and field validation, facility-specific inmate checks, and card failures.
 */
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    ///     Attempts to provide a human readable response for codes that GovPayNet sends in response
    ///     to a processed request.  A static class.
    /// </summary>
    public static class GovNetPayResponseCodes
    {
        /// <summary>
        /// Supply a code, get back an error.
        /// </summary>
        /// <param name="code">Code to look up human readable text for.</param>
        /// <returns>Human readable text for code.</returns>
        public static string GetResponseTextForCode(string code)
        {
            // The case labels are all upper case and contain no spaces. Trimming and upper-casing
            // the input first lets a lowercase or padded value such as " pay-0" still match the
            // "PAY-0" case. The normalized value is also what appears in the fallback message.
            code = code.NullSafeTrim().ToUpper();
            // This is the default for any code that no case matches. There is no separator before
            // the code, so an unknown "PAY-999" produces "Could not locate codePAY-999". Anyone
            // parsing this text should not expect a space or colon.
            var result = "Could not locate code" + code;

            // Matching is an exact string comparison on the normalized code. Codes inside a
            // numbered range are not inferred. "PAY-201" falls between PAY-200 and PAY-210, has no
            // case of its own, and so gets the fallback text rather than a generic 200-range
            // message.
            switch (code)
            {
                // PAY-0 is the only code that reports success. The provider class below checks the
                // same literal "PAY-0" directly when it decides whether a payment succeeded, so
                // this wording is for display only.
                case "PAY-0":
                    result = "Payment completed successfully.";
                    break;

                // The 100-range codes describe problems on the payment service's side, such as the
                // gateway or the server. They say nothing about the data that was sent, so
                // changing the request will not clear them.
                case "PAY-100":
                    result = "Payment gateway unavailable. Please contact GPS support.";
                    break;

                case "PAY-101":
                    result = "Internal server errors please contact GPS support.";
                    break;

                // PAY-200 refers to the PLC. The request template below sends this value in a plc
                // element, so this code points to account or location setup rather than cardholder
                // input.
                case "PAY-200":
                    result = "Payment failed. PLC not found or not configured properly.";
                    break;

                case "PAY-210":
                    result = "A payment amount must be specified.";
                    break;

                case "PAY-211":
                    result = "Payment amount below minimum amount.  This pay location has a minimum amount specified and the amount entered violates this constraint.";
                    break;

                case "PAY-212":
                    result = "Payment amount above maximum amount. This pay location has a maximum amount specified and the amount entered violates this constraint.";
                    break;

                // PAY-220 is the broad invalid-data message. Its text explains that custom
                // payment-information item names must match the names given during account setup,
                // ignoring case. The codes that follow narrow the failure down to a specific field
                // or check.
                case "PAY-220":
                    result = "Payment failed. Invalid data provided could be, missing required fields, invalid field format, or invalid data. This happens when you have not specified all payment information correctly. This could be because you did not specify each custom payment information item’s name to be exactly as it was provided to you during account setup (case insensitive). This is common during testing and can be avoided within production environments with proper validation.";
                    break;

                // PAY-221 through PAY-227 are tied to inmate or offender validation and deposit
                // limits at particular facilities. The text for PAY-226 and PAY-227 states that
                // the actual limits are not disclosed.
                case "PAY-221":
                    result = "Unable to find defendant form type for FLDOC validation, fields improperly configured!";
                    break;

                case "PAY-222":
                    result = "Unable to validate FL DOC offender by name.";
                    break;

                case "PAY-223":
                    result = "Unable to find alpha-numbers form type for FLDOC validation, fields improperly configured!";
                    break;

                case "PAY-224":
                    result = "Unable to validate FL DOC offender by number.";
                    break;

                case "PAY-225":
                    result = "FL DOC offender last name and number are invalid.";
                    break;

                case "PAY-226":
                    result = "This transaction will exceed the maximum deposit amount allowed per inmate over a certain period. Deposit limits are protected information and will not be released.";
                    break;

                case "PAY-227":
                    result = "This transaction will exceed the maximum number of deposits allowed per inmate over a certain period. Deposit limits are protected information and will not be released.";
                    break;

                case "PAY-228":
                    result = "Violation - Credit card payments are not accepted on our system for this person.";
                    break;

                case "PAY-229":
                    result = "At least one field is invalid.";
                    break;

                case "PAY-230":
                    result = "Invalid Swanson inmate.";
                    break;

                case "PAY-231":
                    result = "Invalid authorization value.";
                    break;

                // From PAY-232 through PAY-287 the messages are short field-level labels: a field
                // type, a colon, then the rule that failed. When the rule has a length limit, the
                // limit appears in the text, for example 255 here or 45 for name parts.
                case "PAY-232":
                    result = "relationship max length: 255";
                    break;

                case "PAY-233":
                    result = "relationship required";
                    break;

                case "PAY-234":
                    result = "text field max size: 255";
                    break;

                case "PAY-235":
                    result = "text field required";
                    break;

                case "PAY-236":
                    result = "text field min length";
                    break;

                case "PAY-237":
                    result = "text field max length";
                    break;

                case "PAY-238":
                    result = "alphanumeric max size: 255";
                    break;

                case "PAY-239":
                    result = "alphanumeric required";
                    break;

                case "PAY-240":
                    result = "alphanumeric min length";
                    break;

                case "PAY-241":
                    result = "alphanumeric max length";
                    break;

                case "PAY-242":
                    result = "numbers: invalid number format (Not-a-Number)";
                    break;

                case "PAY-243":
                    result = "numbers: max length";
                    break;

                case "PAY-244":
                    result = "numbers: required";
                    break;

                case "PAY-245":
                    result = "numbers min length";
                    break;

                case "PAY-246":
                    result = "numbers max length";
                    break;

                case "PAY-247":
                    result = "text area: max length";
                    break;

                case "PAY-248":
                    result = "text area: required";
                    break;

                case "PAY-249":
                    result = "dropdown: max length";
                    break;

                case "PAY-250":
                    result = "dropdown: required";
                    break;

                case "PAY-251":
                    result = "checkbox: max length";
                    break;

                case "PAY-252":
                    result = "checkbox: required";
                    break;

                case "PAY-253":
                    result = "choice: max length";
                    break;

                case "PAY-254":
                    result = "choice: required";
                    break;

                case "PAY-255":
                    result = "facility: max length";
                    break;

                case "PAY-256":
                    result = "facility: required";
                    break;

                case "PAY-257":
                    result = "prescreen: max length";
                    break;

                case "PAY-258":
                    result = "prescreen: required";
                    break;

                case "PAY-259":
                    result = "prescreen: Answer not YES";
                    break;

                case "PAY-260":
                    result = "price: max length";
                    break;

                case "PAY-261":
                    result = "price: required";
                    break;

                // The phone codes match the three parts the provider writes into the request:
                // areaCode, number1 and number2. The provider fills these from a 10-digit number
                // by splitting it 3/3/4 into areaCode, prefix and suffix.
                case "PAY-262":
                    result = "phone: area code invalid (Not-a-Number)";
                    break;

                case "PAY-263":
                    result = "phone: area code max length (3)";
                    break;

                case "PAY-264":
                    result = "phone: area code required";
                    break;

                case "PAY-265":
                    result = "phone: number1 invalid (Not-a-Number)";
                    break;

                case "PAY-266":
                    result = "phone: number1 max length (3)";
                    break;

                case "PAY-267":
                    result = "phone: number1 required";
                    break;

                case "PAY-268":
                    result = "phone: number2 invalid (Not-a-Number)";
                    break;

                case "PAY-269":
                    result = "phone: number2 max length (3)";
                    break;

                case "PAY-270":
                    result = "phone: number2 required";
                    break;

                case "PAY-271":
                    result = "date: required";
                    break;

                // The name/defendant limits of 45 characters apply to each part separately. A
                // 50-character first name would return PAY-272, even if the last name is valid.
                case "PAY-272":
                    result = "name/defendant: first name max length (45)";
                    break;

                case "PAY-273":
                    result = "name/defendant: first name required";
                    break;

                case "PAY-274":
                    result = "name/defendant: first name special characters";
                    break;

                case "PAY-275":
                    result = "name/defendant: middle name max length (45)";
                    break;

                case "PAY-276":
                    result = "name/defendant: middle name special characters";
                    break;

                case "PAY-277":
                    result = "name/defendant: last name max length (45)";
                    break;

                case "PAY-278":
                    result = "name/defendant: last name required";
                    break;

                case "PAY-279":
                    result = "name/defendant: last name special characters";
                    break;

                // The address limits are 35 characters for street1, street2 and city, and 10 for
                // zip. So a ZIP+4 such as "12345-6789", which is 10 characters, still fits.
                case "PAY-280":
                    result = "address: street1 max length (35)";
                    break;

                case "PAY-281":
                    result = "address: street1 required";
                    break;

                case "PAY-282":
                    result = "address: street2 max length (35)";
                    break;

                case "PAY-283":
                    result = "address: city max length (35)";
                    break;

                case "PAY-284":
                    result = "address: city required";
                    break;

                case "PAY-285":
                    result = "address: state required";
                    break;

                case "PAY-286":
                    result = "address: zip max length (10)";
                    break;

                case "PAY-287":
                    result = "address: zip required";
                    break;

                // PAY-288 through PAY-291 come from one facility's inmate lookup. They cover a
                // lookup error, a JID and name mismatch, an inmate not in the facility, and a name
                // that does not match exactly.
                case "PAY-288":
                    result = "Error occurred while attempting to validate inmate information with Westchester Co. DOC.";
                    break;

                case "PAY-289":
                    result = "The JID number entered does not match the JID number on file with the name entered.";
                    break;

                case "PAY-290":
                    result = "The inmate you entered is not currently in the facility.";
                    break;

                case "PAY-291":
                    result = "The first and/or last name of the inmate associated with the JID number entered are not an exact match with first and/or last name entered.";
                    break;

                // The 300-range codes mean the request data was accepted but the card itself
                // failed. That can happen at authorization, in the card transaction itself, on the
                // security code, or at AVS address verification.
                case "PAY-300":
                    result = "Payment failed. Unable to authorize card. In general, this will be returned when GovPayNet cannot authorize a card.";
                    break;

                case "PAY-310":
                    result = "Payment failed. Could not complete card transaction. Will have errors such as; invalid account number, insufficient funds, etc.";
                    break;

                case "PAY-320":
                    result = "Payment failed. Card number valid but validation code doesn't match.";
                    break;

                // AVS compares the billing address sent with the card against the address the card
                // issuer holds. A failure here can happen even when the card number and security
                // code are valid.
                case "PAY-321":
                    result = "Payment failed. Card did not pass AVS verification.";
                    break;
            }

            // The result is always a non-null string. Every branch assigns a literal, and the
            // fallback is a literal joined with the normalized code.
            return result;
        }
    }
}
