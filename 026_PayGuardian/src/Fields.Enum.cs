// PayGuardian.Fields.Enum: the namespace ExtData, PaymentResponse and ServiceFeeResult import.
// No file of the part declares it and those files use none of its types, so it is declared empty.
namespace PayGuardian.Fields.Enum
{
}
