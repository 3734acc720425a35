/*
 * Reduces a list of dashboard transactions to four display rows: total sales, total credits, their
 * difference and an average per transaction. The constructor starts Items as an empty list and
 * fills it in place with Add during construction. A null list still yields all four rows, each
 * with a value of zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace BelviLix
{
    public class DashboardTransactionAcivityViewModel : BaseViewModel
    {
        private List<TransactionActivityItem> _items;
        
        public DashboardTransactionAcivityViewModel(List<DashboardTransaction> transactions)
        {
           Items = new List<TransactionActivityItem>();
           
           CalculateTransactionActivity(transactions);
        }
        
        public List<TransactionActivityItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        private void CalculateTransactionActivity(List<DashboardTransaction> transactions)
        {
            double sale = 0;
            double credit = 0;
            double total = 0;
            double avg = 0;
            if (transactions != null)
            {
                sale = transactions.Sum(e => e.Sale);
                // Math.Abs makes the credit sum positive, so Total subtracts it whatever sign the
                // credits were stored with; for example, sales of 100 and credits of -30 give a
                // credit of 30 and a total of 70.
                credit = Math.Abs(transactions.Sum(e => e.Credit));
                total = sale - credit;
                // The average divides sale plus credit by the count, so sales of 100 and credit of
                // 30 across 4 transactions give 130 / 4 = 32.5. An empty list gives 0 and avoids
                // dividing by zero.
                avg = transactions.Count() > 0 ? (sale + credit) / transactions.Count() : 0;
            }
            
            Items.Add(new TransactionActivityItem
            {
                ItemName = "Sale",
                ItemColor = Colors.SaleGraphColor,
                ItemValue = sale
            });
                
            Items.Add(new TransactionActivityItem
            {
                ItemName = "Credit",
                ItemColor = Colors.CreditGraphColor,
                ItemValue = credit
            });
                
            Items.Add(new TransactionActivityItem
            {
                ItemName = "Total",
                ItemColor = Colors.TotalGraphColor,
                ItemValue = total
            });
                
            Items.Add(new TransactionActivityItem
            {
                ItemName = "Avg. Transaction",
                ItemColor = Colors.Gray4,
                ItemValue = avg
            });
        }
    }
    
    public class TransactionActivityItem
    {
        public string ItemName { get; set; }
        
        public double ItemValue { get; set; }
        
        public Xamarin.Forms.Color ItemColor { get; set; }
    }
}
