/*
 * Copies batch closing, token saving, software and version from a transaction onto a
 * create-transaction DTO; Mapper implements IMapper with no members of its own.
 */
using BelviLix.Common;
using BelviLix.Domain.Models;
using System;

namespace BelviLix.Domain
{
    public static class TransactionMappingExtensions
    {
        public static void MapBase(this TransactionBase x, CreateTransactionDtoBase createTransactionDtoBase)
        {
            createTransactionDtoBase.CloseBatch = x.CloseBatch;
            createTransactionDtoBase.SaveToken = x.SaveToken;
            createTransactionDtoBase.Software = x.Software;
            createTransactionDtoBase.Version = x.Version;
        }
    }
    public class Mapper: IMapper
    {
    }
}
