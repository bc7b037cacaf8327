CREATE TABLE Admin (Id INTEGER PRIMARY KEY AUTOINCREMENT, Username nvarchar, Password nvarchar);
CREATE TABLE Category (Cat_Id int PRIMARY KEY, Cat_Name nvarchar, Cat_Image nvarchar);
CREATE TABLE Item (Product_id INTEGER PRIMARY KEY AUTOINCREMENT, Name nvarchar, Description nvarchar, Price int, Discount int, image nvarchar, Cat_Id int REFERENCES Category, Cat_Name nvarchar);
CREATE TABLE "Order" (Order_id INTEGER PRIMARY KEY AUTOINCREMENT, Table_No int, Total_Bill int, Date_Time datetime DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE Ordered_Product (Id INTEGER PRIMARY KEY AUTOINCREMENT, Product_id int REFERENCES Item, Product_Name nvarchar, Quantity int, Price int, Order_id int REFERENCES "Order");
CREATE TABLE Review (Id INTEGER PRIMARY KEY AUTOINCREMENT, Username nvarchar, Food nvarchar, Environment nvarchar, Service nvarchar, Experience nvarchar, Suggestions nvarchar);
INSERT INTO Admin (Username, Password) VALUES ('admin', 'admin');
