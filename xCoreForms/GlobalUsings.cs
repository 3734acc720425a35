// 011's files name the gateway's transaction classes as Transaction.Request/Response (xCore.xGateway.Transaction).
global using Transaction = xCore.xGateway.Transaction;
