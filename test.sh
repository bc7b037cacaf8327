#!/usr/bin/env bash
# Serves a copy of the site with a fresh database at http://127.0.0.1:8090/ and tries each job over HTTP,
# as the admin's browser and the ordering app do. The checkout's own database is left alone.
cd "$(dirname "$0")"
dotnet build src/OROTA -nologo -v q -clp:ErrorsOnly > /dev/null || exit 1
work=$(mktemp -d)
cp -r src/OROTA "$work/site" && rm -rf "$work/site/App_Data/Howdy.db" "$work/site/images"
SITE=$work/site PORT=8090 ./start.sh > "$work/log" 2>&1 &
trap 'kill $!; rm -rf "$work"' EXIT
B=http://127.0.0.1:8090
for i in $(seq 90); do curl -sf $B/ > /dev/null && break; sleep 1; done
passed=0 failed=0
curl() { command curl -b "$work/jar" -c "$work/jar" "$@"; } # one browser, signed in or not
open() { curl -sL "$@" | sed 's/^ *//' | tr -d '\n'; } # a page on one line
json() { curl -s -H 'Content-Type: application/json' -d "$@"; }
expect() { # a job's name, then patterns that the page must show, or with ! must not
  local name=$1 p; shift
  for p; do
    if [ "${p:0:1}" = '!' ]; then grep -qE -- "${p:1}" <<< "$page" && break
    else grep -qE -- "$p" <<< "$page" || break; fi
    p=
  done
  if [ -z "$p" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $name: $p"; fi
}
echo pizza > "$work/pizza.png"; echo drinks > "$work/drinks.png"
add_product() { curl -s -o /dev/null -F pname=$1 -F desc=$2 -F pcost=$3 -F dis=0 -F option=$4 -F file=@"$work/pizza.png" $B/Home/add_product; }

# Sign in
page=$(open $B/)
expect "login form" 'action="/Home/ApproveLogin"' 'name="user"' 'name="pass"'
page=$(open -d 'user=admin&pass=wrong' $B/Home/ApproveLogin; open $B/Home/AllProducts)
expect "wrong password" 'name="pass"' '!Welcome' '!Products'
page=$(open -d 'user=admin&pass=admin' $B/Home/ApproveLogin)
expect "sign in" '<h2>Welcome admin</h2>' 'href="/Home/AllProducts"' 'href="/Home/Logout"'

# Categories and products
curl -s -o /dev/null -F code=1 -F cname=Pizza -F file=@"$work/pizza.png" $B/Home/add_cat
page=$(open $B/images/Categories/pizza.png $B/Home/AllCategories $B/api/Howdy)
expect "add category" '^pizza' '<td>1</td><td>Pizza</td><td><img src="\\images\\Categories\\pizza.png" />' '"Cat_Id":1,"Cat_Name":"Pizza"'
curl -s -o /dev/null -F code=9 -F cname=Empty $B/Home/add_cat
echo '<%= 6*7 %>' > "$work/x.aspx"; curl -s -o /dev/null -F code=8 -F cname=Script -F file=@"$work/x.aspx" $B/Home/add_cat
page=$(open $B/Home/AllCategories; ls "$work/site/images/Categories")
expect "add category with no image or a script" '!Empty' '!Script' '!x.aspx'
add_product Margherita Cheese 10 Pizza
page=$(open $B/Home/AllProducts $B/api/ProductOrder)
expect "add product" '<td>Margherita</td><td>Cheese</td><td>10</td>' '"Product_id":1,"Name":"Margherita",.*"Cat_Id":1,"Cat_Name":"Pizza"'
curl -s -o /dev/null -F code=2 -F cname=Drinks -F file=@"$work/drinks.png" $B/Home/add_cat
page=$(open -F code=1 -F pname=Cola -F desc=Cold -F pcost=3 -F dis=1 -F option=Drinks -F file=@"$work/drinks.png" $B/Home/UpdateProduct; open $B/api/ProductOrder)
expect "update product" '<td>Cola</td><td>Cold</td><td>3</td><td>1</td><td>Drinks</td>' '"Name":"Cola",.*"Cat_Id":2,"Cat_Name":"Drinks"'
page=$(open -F code=1 -F pname=Cola -F desc=Iced -F pcost=3 -F dis=1 -F option=Drinks $B/Home/UpdateProduct)
expect "update product, same image" '<td>Cola</td><td>Iced</td><td>3</td><td>1</td><td>Drinks</td><td><img src="\\images\\products\\drinks.png" />'
page=$(open -F id=2 -F cname=Soft $B/Home/Update_Category)
expect "update category, same image" '<td>2</td><td>Soft</td><td><img src="\\images\\Categories\\drinks.png" />'
cp "$work/drinks.png" "$work/cans.png"
page=$(open -F id=2 -F cname=Beverages -F file=@"$work/cans.png" $B/Home/Update_Category; open $B/images/Categories/cans.png)
expect "update category" '<td>2</td><td>Beverages</td><td><img src="\\images\\Categories\\cans.png" />' 'drinks$'
add_product Salami Spicy 12 Pizza
page=$(open $B/Home/DeleteProduct/2; open $B/api/ProductOrder)
expect "delete product" '!Salami' '<td>Cola</td>'
add_product Margherita Cheese 10 Pizza
page=$(open $B/Home/DeleteCategory/2; open $B/api/ProductOrder)
expect "delete category with its products" '!Beverages' '!Cola' '<td>Pizza</td>' '"Name":"Margherita"'

# Orders and reviews
add_product Salami Spicy 12 Pizza
json '{"table_no":7,"t_bill":32,"pi":[{"item_name":"Margherita","item_qty":2,"qty_price":20},{"item_name":"Salami","item_qty":1,"qty_price":12},{"item_name":"Calzone","item_qty":1,"qty_price":0}]}' $B/Home/PlaceOrder
page=$(open $B/Home/Order; open -d p=1 $B/Home/CheckProduct)
expect "place order" '<td>1</td><td>7</td><td>32</td><td>[0-9/]+ [0-9:]+</td>' '<td>Margherita</td><td>2</td><td>20</td></tr><tr><td>Salami</td><td>1</td><td>12</td></tr><tr><td>Calzone</td>'
json '{"Table_No":3,"Total_Bill":22,"Ordered_Product":[{"Product_id":3,"Product_Name":"Margherita","Quantity":1,"Price":10},{"Product_id":4,"Product_Name":"Salami","Quantity":1,"Price":12}]}' $B/api/ProductOrder
page=$(open $B/Home/Order; open -d p=2 $B/Home/CheckProduct)
expect "order from the app" '<td>2</td><td>3</td><td>22</td>' '<td>Margherita</td><td>1</td><td>10</td></tr><tr><td>Salami</td><td>1</td><td>12</td>'
json '{"Username":"ann","Food":"good","Environment":"calm","Service":"fast","Experience":"great","Suggestions":"more"}' $B/api/Howdy
page=$(open $B/Home/Reviews)
expect "review" '<td>1</td><td>ann</td><td>good</td><td>calm</td><td>fast</td><td>great</td><td>more</td>'
curl -s -X POST -H 'Content-Length: 0' "$B/api/Howdy?jsonOrder=%7B%22Table_No%22%3A9%2C%22Total_Bill%22%3A55%7D"
page=$(open $B/Home/Order)
expect "order as JSON in the query" '<td>3</td><td>9</td><td>55</td>'
page=$(open $B/Home/Logout; open $B/Home/DeleteProduct/3; open $B/api/ProductOrder)
expect "logout" 'name="pass"' '"Name":"Margherita"'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
