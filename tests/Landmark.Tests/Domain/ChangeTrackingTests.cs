using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class ChangeTrackingTests
    {
        private static Order SavedOrder(string name)
        {
            var order = new Order { OrderName = name };
            order.AcceptChanges();
            return order;
        }

        [Fact]
        public void NewEntity_IsAdded()
        {
            Assert.Equal(ObjectState.Added, new Order().ChangeTracker.State);
        }

        [Fact]
        public void ChangedProperty_MarksModifiedAndKeepsFirstOriginal()
        {
            var order = SavedOrder("Smith");

            order.OrderName = "Jones";
            order.OrderName = "Brown";

            Assert.Equal(ObjectState.Modified, order.ChangeTracker.State);
            Assert.Equal("Smith", order.ChangeTracker.OriginalValues["OrderName"]);
        }

        [Fact]
        public void ChildRemovedFromCollection_IsRecordedAndUnlinked()
        {
            var order = SavedOrder("Smith");
            var suspense = new Suspense();
            order.Suspenses.Add(suspense);
            order.AcceptChanges();
            suspense.AcceptChanges();

            order.Suspenses.Remove(suspense);

            Assert.Contains(suspense, order.ChangeTracker.ObjectsRemovedFromCollectionProperties["Suspenses"]);
            Assert.Null(suspense.Order);
        }

        [Fact]
        public void AcceptChanges_ClearsRecordedChanges()
        {
            var order = SavedOrder("Smith");
            order.OrderName = "Jones";
            order.Suspenses.Add(new Suspense());

            order.AcceptChanges();

            Assert.Equal(ObjectState.Unchanged, order.ChangeTracker.State);
            Assert.Empty(order.ChangeTracker.OriginalValues);
            Assert.Empty(order.ChangeTracker.ObjectsAddedToCollectionProperties);
        }
    }
}
