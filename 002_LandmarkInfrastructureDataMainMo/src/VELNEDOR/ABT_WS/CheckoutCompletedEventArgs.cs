using System;
using System.ComponentModel;

// Completions of the asynchronous calls of the checkout web service whose event handlers
// Gl002BankAccountBalance.cs declares.

public class completeOrderCompletedEventArgs : AsyncCompletedEventArgs
{
    public completeOrderCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

public class createOrderCompletedEventArgs : AsyncCompletedEventArgs
{
    public createOrderCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

public class getOrderInfoCompletedEventArgs : AsyncCompletedEventArgs
{
    public getOrderInfoCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}

public class isAuthorizedCompletedEventArgs : AsyncCompletedEventArgs
{
    public isAuthorizedCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
}
