-- Sample database for the SQL Server stand-in (loaded as root: mariadb < sample.sql).
-- Re-runnable: drops and recreates database Sample and the 'converter' user.
DROP DATABASE IF EXISTS Sample;
CREATE DATABASE Sample CHARACTER SET utf8mb4;

CREATE USER IF NOT EXISTS 'converter'@'localhost' IDENTIFIED BY 'converter';
CREATE USER IF NOT EXISTS 'converter'@'127.0.0.1' IDENTIFIED BY 'converter';
ALTER USER 'converter'@'localhost' IDENTIFIED BY 'converter';
ALTER USER 'converter'@'127.0.0.1' IDENTIFIED BY 'converter';
GRANT ALL PRIVILEGES ON Sample.* TO 'converter'@'localhost';
GRANT ALL PRIVILEGES ON Sample.* TO 'converter'@'127.0.0.1';
FLUSH PRIVILEGES;

USE Sample;

CREATE TABLE Customers (
  id INT NOT NULL PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  city VARCHAR(50) NULL
);
INSERT INTO Customers (id, name, city) VALUES
(1, 'Alfreds Customer01', 'Rome'),
(2, 'Ana Customer02', 'Lisbon'),
(3, 'Antonio Customer03', 'London'),
(4, 'Thomas Customer04', 'Dublin'),
(5, 'Christina Customer05', 'Oslo'),
(6, 'Hanna Customer06', 'Madrid'),
(7, 'Frederique Customer07', 'Prague'),
(8, 'Martin Customer08', 'Vienna'),
(9, 'Laurence Customer09', 'Paris'),
(10, 'Elizabeth Customer10', 'Berlin'),
(11, 'Victoria Customer11', 'Rome'),
(12, 'Patricio Customer12', 'Lisbon'),
(13, 'Francisco Customer13', 'London'),
(14, 'Yang Customer14', 'Dublin'),
(15, 'Pedro Customer15', 'Oslo'),
(16, 'Elizabeth Customer16', 'Madrid'),
(17, 'Sven Customer17', 'Prague'),
(18, 'Janine Customer18', 'Vienna'),
(19, 'Ann Customer19', 'Paris'),
(20, 'Roland Customer20', 'Berlin'),
(21, 'Alfreds Customer21', 'Rome'),
(22, 'Ana Customer22', 'Lisbon'),
(23, 'Antonio Customer23', 'London'),
(24, 'Thomas Customer24', 'Dublin'),
(25, 'Christina Customer25', 'Oslo'),
(26, 'Hanna Customer26', 'Madrid'),
(27, 'Frederique Customer27', 'Prague'),
(28, 'Martin Customer28', 'Vienna'),
(29, 'Laurence Customer29', 'Paris'),
(30, 'Elizabeth Customer30', 'Berlin'),
(31, 'Victoria Customer31', 'Rome'),
(32, 'Patricio Customer32', 'Lisbon'),
(33, 'Francisco Customer33', 'London'),
(34, 'Yang Customer34', 'Dublin'),
(35, 'Pedro Customer35', 'Oslo'),
(36, 'Elizabeth Customer36', 'Madrid'),
(37, 'Sven Customer37', 'Prague'),
(38, 'Janine Customer38', 'Vienna'),
(39, 'Ann Customer39', 'Paris'),
(40, 'Roland Customer40', 'Berlin');

CREATE TABLE Products (
  id INT NOT NULL PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  price DECIMAL(10,2) NOT NULL
);
INSERT INTO Products (id, name, price) VALUES
(1, 'Chai', 18.00),
(2, 'Chang', 19.00),
(3, 'Aniseed Syrup', 10.00),
(4, 'Chef Anton''s Cajun Seasoning', 22.00),
(5, 'Tofu', 23.25);

CREATE TABLE Orders (
  id INT NOT NULL PRIMARY KEY,
  customer_id INT NOT NULL,
  product_id INT NOT NULL,
  quantity INT NOT NULL,
  order_date DATE NOT NULL,
  note VARCHAR(200) NULL
);
INSERT INTO Orders (id, customer_id, product_id, quantity, order_date, note) VALUES
(1, 1, 1, 10, '2024-01-15', NULL),
(2, 3, 2, 5, '2024-02-03', 'express'),
(3, 7, 5, 1, '2024-02-20', NULL),
(4, 12, 4, 3, '2024-03-08', 'gift wrap'),
(5, 40, 3, 12, '2024-03-30', NULL);
