namespace DBaccessor
{
    /// <summary>
    /// One recipe (g_db.FoodRecipe, FertilizerRecipe, WindmillRecipe, BuildingRecipe): its name,
    /// the product item (0 = none, as for a building) and how many one product gives, the price
    /// of one, the flag a building sets when built, and its materials.
    /// </summary>
    public struct FOODRECIPE
    {
        public string name_msg_id;
        public int item;
        public int num;
        public int price;
        public int flag;
        public RECIPEMATERIAL[] materials;
    }

    /// <summary>
    /// One material of a recipe: num of any one of items per product.
    /// </summary>
    public struct RECIPEMATERIAL
    {
        public int[] items;
        public int num;
    }
}
