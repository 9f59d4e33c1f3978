/*
 * One boolean per service or department a store may offer, covering clothing ranges, home and
 * garden, cafes, payment and collection options.
 */
namespace TelmeZo.Models
{
    public class StoreServices
    {
        /// <summary>
        /// Every flag defaults to false, so a flag that was never set reads the same as a service
        /// the store does not offer.
        /// </summary>
        public bool BathroomAccessories { get; set; }
        public bool BathroomSuites { get; set; }
        public bool BrandedSportswear { get; set; }
        public bool Cafes { get; set; }
        public bool ChildrenFurniture { get; set; }
        public bool ChildrensWear { get; set; }
        public bool Clearance { get; set; }
        public bool ClickCollect { get; set; }
        public bool DIYDecorating { get; set; }
        public bool EuroDollars { get; set; }
        public bool FittedKitchens { get; set; }
        public bool FloorsAndCarpet { get; set; }
        public bool FragranceStore { get; set; }
        public bool Furniture { get; set; }
        public bool Garden { get; set; }
        public bool GardenBuilding { get; set; }
        public bool Hammonds { get; set; }
        public bool Home { get; set; }
        public bool HomeAccessories { get; set; }
        public bool HomeDesignService { get; set; }
        public bool HouseSigns { get; set; }
        public bool KitchenWare { get; set; }
        public bool LawnAndPlanting { get; set; }
        public bool Lighting { get; set; }
        public bool Maternity { get; set; }
        public bool Menswear { get; set; }
        public bool Petite { get; set; }
        public bool Schoolwear { get; set; }
        public bool SmallElecticals { get; set; }
        public bool Sportswear { get; set; }
        public bool TallSizes { get; set; }
        public bool Textiles { get; set; }
        public bool UnionPay { get; set; }
        public bool WomensWear { get; set; }
    }
}
